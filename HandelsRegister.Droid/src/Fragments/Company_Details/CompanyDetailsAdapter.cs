/*
 * Feeds a RecyclerView with the products one company can buy, or with a single placeholder row
 * when NoProductsFound is set. The owner fills ProductList, Company and NoProductsFound, then
 * notifies the adapter. Each content row shows a name, a price and an HTML description chosen by
 * product name. Tapping a row's toggle container expands or collapses that description by
 * animating its max height, and the holder's IsVisible and isAnimating flags track each row's
 * state. Taps on a row's purchase button come back through OnClick and are raised as ItemClick
 * with the matching product.
 */
using System;
using System.Collections.Generic;
using Android.Animation;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using HandelsRegister.Droid.Util;
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;
using SHttp = RestSharp;
using LazyCache;
using Newtonsoft.Json;
using Android.App;
using HandelsRegister.Droid.Service;
using Android.Net;

namespace HandelsRegister.Droid.Fragments.Company_Details
{
    public class CompanyDetailsAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// These constants are used as the long product description.
        /// </summary>
        private const string INSCHRIJVING = "<p>Bij aanschaf van dit product worden o.a. de volgende gegevens uit het handelsregister getoond op het scherm:</p>• Rechtsvorm (rechtspersoon, samenwerkingsverband of eenmanszaak)<br/>• Naam en adres (incl. internet, e-mail adres en telefoonnummer - indien deze gegevens beschikbaar zijn)<br/>• TALRORIA- en RSIN nummer<br/>• Activiteitencode (SBI code)<br/>• Aantal werkzame personen<br/>• Startdatum onderneming<br/>• Eventuele status bijzondere rechtstoestand: surseance of faillissement<br/>• Hoofd- en nevenvestigingen<br/>• Eigenaar, bestuurder, vennoten, gemachtigden en/of andere functionarissen<br/>• (Teken)bevoegdheid<br/>• Omschrijving bedrijfsactiviteit<p><b>Let op: Een print hiervan is niet geschikt voor officieel gebruik omdat dit niet gewaarmerkt is.</b></p>";
        private const string VESTIGING = "<p>Bij aanschaf van dit product worden o.a. de volgende gegevens uit het handelsregister getoond op het scherm:</p>• Rechtsvorm (rechtspersoon, samenwerkingsverband of eenmanszaak)<br/>• Naam en adres (incl. internet, e-mail adres en telefoonnummer - indien deze gegevens beschikbaar zijn)<br/>• TALRORIA- en RSIN nummer<br/>• Activiteitencode (SBI code)<br/>• Aantal werkzame personen<br/>• Startdatum onderneming<br/>• Eventuele status bijzondere rechtstoestand: surseance of faillissement<br/>• Vestigingsinformatie<br/><p><b>Let op: Een print hiervan is niet geschikt voor officieel gebruik omdat dit niet gewaarmerkt is.</b></p>";

        public List<Product> ProductList { get; set; }
        public Company Company { get; set; }
        /// <summary>
        /// When true, every position uses the empty layout and ItemCount is 1, whatever ProductList
        /// holds.
        /// </summary>
        public bool NoProductsFound { get; set; } = false;

        private const int VIEW_EMPTY = 0;
        private const int VIEW_OBJECT = 1;

        Dictionary<int, TextView> _longDescriptionForExpandButtonTag;
        Dictionary<int, string> _productNameForExpandButtonTag;

        int _bindedViewholdersCount;
        private bool _collapsedOnce;

        /// <summary>
        /// Raised with the product whose purchase button was tapped.
        /// </summary>
        public event EventHandler<Product> ItemClick;


        public CompanyDetailsAdapter()
        {
            this.ProductList = new List<Product>();

            _longDescriptionForExpandButtonTag = new Dictionary<int, TextView>();
            _productNameForExpandButtonTag = new Dictionary<int, string>();
            _bindedViewholdersCount = 0;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            switch (viewType)
            {
                case VIEW_EMPTY:
                    // Empty rows get no click listener, so their holder never wires a purchase
                    // click.
                    return new CompanyDetailsHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.CompanyDetails_Row_Empty, parent, false), null);
                case VIEW_OBJECT:
                    return new CompanyDetailsHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.CompanyDetails_Row_Content, parent, false), OnClick);
            }

            // Any other view type falls back to the empty layout.
            return new CompanyDetailsHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.CompanyDetails_Row_Empty, parent, false), null);
        }


        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int pos)
        {
            switch (holder.ItemViewType)
            {
                case VIEW_EMPTY:
                    break;
                case VIEW_OBJECT:
                    CompanyDetailsHolder vh = holder as CompanyDetailsHolder;
                    // Only content rows index ProductList, and each position maps one to one to a
                    // list index.
                    Product product = ProductList[pos];

                    vh.ProductName.Text = product.Name;
                    vh.ProductDescription.Text = "Informatieproduct";
                    // The dot in the price text becomes a comma, so "12.50" shows as "€ 12,50";
                    // free products show "Gratis" instead.
                    vh.ProductPurchase.Text = product.IsFree ? "Gratis" : "€ " + product.Price.Replace(".", ",");
                    // Only a name exactly equal to "Inschrijving basis" gets the INSCHRIJVING
                    // text; every other name gets VESTIGING.
                    string productInfo = (product.Name.Equals("Inschrijving basis")) ? INSCHRIJVING : VESTIGING;

                    // From API 24 on, the FromHtml overload with flags is used in legacy mode;
                    // older versions use the single-argument overload.
                    vh.ProductDescriptionLong.TextFormatted = Build.VERSION.SdkInt >= BuildVersionCodes.N ? Html.FromHtml(productInfo, FromHtmlOptions.ModeLegacy) : Html.FromHtml(productInfo);

                    // The handler of an earlier bind is removed first, so a recycled container
                    // toggles only for the product it shows now.
                    vh.ProductToggleContainer.Click -= vh.ToggleClick;
                    vh.ToggleClick = (sender, e) => ToggleProductDescription(vh, product);
                    vh.ProductToggleContainer.Click += vh.ToggleClick;

                    // A zero-duration animation from 0 to 0 sets max height to 0 right away, so a
                    // recycled row always starts collapsed. IsVisible, the title, icon and
                    // separator are reset to match.
                    var animation = MaxHeightAnimator(0, 0, vh.ProductDescriptionLong);
                    animation.SetDuration(0);
                    animation.Start();
                    vh.IsVisible = false;
                    vh.ProductToggleTitle.Text = "Wat krijg ik?";
                    vh.ProductToggleIcon.SetImageResource(Resource.Drawable.icon_plus);
                    vh.ProductDescriptionSeperator.Visibility = ViewStates.Invisible;

                    break;
            }
        }
        public override long GetItemId(int pos)
        {
            // With NoProductsFound the list is empty, and the lone placeholder row gets id 0;
            // content rows return the product Id as their stable id.
            return ProductList.Count <= 0 ? 0 : ProductList[pos].Id;
        }


        public override int GetItemViewType(int pos)
        {
            // The type does not depend on position: either every row is a placeholder or every row
            // is content.
            return NoProductsFound ? VIEW_EMPTY : VIEW_OBJECT; // If length is 0 then empty view is returned.

        }

        // Return the size of the dataset (invoked by the layout manager)

        public override int ItemCount => NoProductsFound ? 1 : ProductList.Count;
        /// <summary>
        /// position is the holder's AdapterPosition at the moment of the tap.
        /// </summary>
        private void OnClick(int position)
        {
            ItemClick?.Invoke(this, ProductList[position]);
        }

        private void ToggleProductDescription(CompanyDetailsHolder vh, Product product)
        {
            // Taps during a running animation are ignored; isAnimating is cleared only in
            // AnimationEnd.
            if (!vh.isAnimating)
            {
                if (vh.IsVisible)
                {
                    // Company must be set before any toggle, since its talroriaNumber is sent with
                    // each analytics event.
                    GoogleAnalyticsService.SendEvent("product_informatie_ingeklapt", Company.talroriaNumber, product.Name);
                    FirebaseService.SendEvent("product_informatie_ingeklapt", Company.talroriaNumber, product.Name, vh.ProductName.Context);

                    // Collapsing starts from the current measured height, so the animation runs
                    // from what is on screen down to 0.
                    int initialViewHeight = vh.ProductDescriptionLong.Height;
                    var animation = MaxHeightAnimator(initialViewHeight, 0, vh.ProductDescriptionLong);
                    animation.Start();
                    vh.isAnimating = true;
                    // The title changes at once, while the icon, the separator and IsVisible
                    // change only when the collapse ends.
                    vh.ProductToggleTitle.Text = "Wat krijg ik?";
                    animation.AnimationEnd += (sender, e) =>
                    {
                        vh.ProductToggleIcon.SetImageResource(Resource.Drawable.icon_plus);
                        vh.ProductDescriptionSeperator.Visibility = ViewStates.Invisible;

                        vh.isAnimating = false;
                        vh.IsVisible = false;
                    };
                }
                else
                {
                    GoogleAnalyticsService.SendEvent("product_informatie_uitgeklapt", Company.talroriaNumber, product.Name);
                    FirebaseService.SendEvent("product_informatie_uitgeklapt", Company.talroriaNumber, product.Name, vh.ProductName.Context);

                    // 2000 pixels is only a ceiling for max height. A text shorter than that stops
                    // growing at its own height, so the visible expansion ends before the
                    // animation does.
                    var animation = MaxHeightAnimator(0, 2000, vh.ProductDescriptionLong);
                    animation.Start();
                    vh.isAnimating = true;
                    // Expanding updates the title, icon and separator at once; only the flags wait
                    // for AnimationEnd.
                    vh.ProductToggleTitle.Text = "Informatie verbergen";
                    vh.ProductToggleIcon.SetImageResource(Resource.Drawable.icon_min);
                    vh.ProductDescriptionSeperator.Visibility = ViewStates.Visible;
                    animation.AnimationEnd += (sender, e) =>
                    {
                        vh.isAnimating = false;
                        vh.IsVisible = true;
                    };
                }

            }
        }

        /// <summary>
        /// Animates the view's max height between start and end, for collapsing and expanding.
        /// </summary>
        private ValueAnimator MaxHeightAnimator(int start, int end, TextView view)
        {
            // No duration is set here, so callers get the platform default unless they call
            // SetDuration, as the bind step does with 0.
            var animator = ValueAnimator.OfInt(start, end);
            animator.Update += (sender, e) =>
            {
                // AnimatedValue comes back as an object and is cast to the current integer step
                // between start and end.
                var value = (int)animator.AnimatedValue;
                view.SetMaxHeight(value);
            };
            return animator;
        }
    }
}
