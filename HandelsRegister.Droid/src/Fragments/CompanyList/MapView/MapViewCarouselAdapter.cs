/*
 * Supplies the map carousel pager with one card fragment per entry in CompanyArray, giving each
 * card its index and the total count.
 */
using AndroidX.Fragment.App;

namespace HandelsRegister.Droid.Fragments.CompanyList.MapView
{
    public class MapViewCarouselAdapter : FragmentStatePagerAdapter
    {
        public MapViewCarouselAdapter(FragmentManager fragmentManager) : base(fragmentManager)
        {
        }

        public Company[] CompanyArray = new Company[0];

        public override int Count => CompanyArray.Length;

        public override Fragment GetItem(int position)
        {
            return MapViewCarouselItemFragment.newInstance(CompanyArray[position], position, Count);
        }

        /// <summary>
        /// Returning PositionNone makes the pager treat every existing page as gone when the data
        /// changes, so replacing CompanyArray and notifying rebuilds all pages.
        /// </summary>
        public override int GetItemPosition(Java.Lang.Object @object)
        {
            return PositionNone;
        }

        /// <summary>
        /// With two or more companies each page takes 90% of the width, so part of the neighbouring
        /// card stays visible; a single card fills the pager.
        /// </summary>
        public override float GetPageWidth(int position)
        {
            if (CompanyArray.Length > 1)
                return 0.9f;

            return 1f;
        }
    }
}
