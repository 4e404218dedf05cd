// Replacement for the Cheeseknife view-injection library: sets [InjectView] fields and properties to
// the views with those ids, and wires [InjectOnClick] methods to their views' Click events.
using System;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Views;

namespace Com.Lilarcor.Cheeseknife
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class InjectView : Attribute
    {
        public InjectView(int resourceId) { ResourceId = resourceId; }
        public int ResourceId { get; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class InjectOnClick : Attribute
    {
        public InjectOnClick(int resourceId) { ResourceId = resourceId; }
        public int ResourceId { get; }
    }

    public static class Cheeseknife
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        public static void Inject(Activity activity) => Inject(activity, activity.Window.DecorView);

        public static void Inject(object target, View view)
        {
            for (var type = target.GetType(); type != null && type != typeof(object); type = type.BaseType)
            {
                foreach (var member in type.GetMembers(Members).Where(m => m is FieldInfo || m is PropertyInfo))
                {
                    var attr = member.GetCustomAttribute<InjectView>();
                    if (attr == null) continue;
                    var found = Find(view, attr.ResourceId, member.Name, target);
                    var memberType = member is FieldInfo f ? f.FieldType : ((PropertyInfo)member).PropertyType;
                    if (!memberType.IsInstanceOfType(found))
                        throw new InvalidCastException("Cheeseknife: " + Name(attr.ResourceId) + " is a " + found.GetType().Name + ", not a " + memberType.Name + " for " + target.GetType().Name + "." + member.Name);
                    if (member is FieldInfo field) field.SetValue(target, found);
                    else ((PropertyInfo)member).SetValue(target, found);
                }
                foreach (var method in type.GetMethods(Members))
                {
                    var attr = method.GetCustomAttribute<InjectOnClick>();
                    if (attr != null)
                        Find(view, attr.ResourceId, method.Name, target).Click += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), target, method);
                }
            }
        }

        static View Find(View root, int id, string member, object target) =>
            root.FindViewById(id) ?? throw new InvalidOperationException("Cheeseknife: no view " + Name(id) + " in the layout for " + target.GetType().Name + "." + member);

        static string Name(int id) => StandIn.Device.Current?.Res?.Name("id", id) ?? id.ToString();
    }
}
