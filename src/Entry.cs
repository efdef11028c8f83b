/*
 * Carries one product record as plain settable properties, with no validation or conversion.
 */
namespace App.Model
{
    public class Entry
    {
        public string JanCode { get; set; }

        public string Name { get; set; }

        public string Genre { get; set; }

        public string TaxIncludedPrice { get; set; }

        public string TaxExcludedPrice { get; set; }

        public string Shipping { get; set; }

        /// <summary>
        /// Point is the only numeric field; prices, shipping and stock stay strings.
        /// </summary>
        public int Point { get; set; }

        public string Stock { get; set; }

        public string Url { get; set; }
    }
}
