/*
 * Device platform whose name, through ToString, is sent in the survey "device" field.
 */
namespace HandelsRegister.Domain.Mopinion
{
    public enum MopinionDeviceType
    {
        Android,
        IOS
    }
}
