/*
 * Property classes that hold one search result: a response holds a list of hits, and each hit
 * carries a code, a name, its parent genres, a price with a tax label, a point amount, a stock
 * flag, a shipping code and a URL.
 */
using System.Collections.Generic;

namespace App.Model
{
    public class SearchResponse
    {
        public List<SearchHit> hits { get; set; }
    }

    public class SearchHit
    {
        public string janCode { get; set; }

        public string name { get; set; }

        public List<SearchGenre> parentGenreCategories { get; set; }

        public SearchPriceLabel priceLabel { get; set; }

        /// <summary>
        /// Price and point amount are int, so they hold only whole numbers.
        /// </summary>
        public int price { get; set; }

        public SearchPoint point { get; set; }

        public bool inStock { get; set; }

        public SearchShipping shipping { get; set; }

        public string url { get; set; }
    }

    public class SearchGenre
    {
        public string name { get; set; }
    }

    public class SearchPriceLabel
    {
        public string taxable { get; set; }
    }

    public class SearchPoint
    {
        public int amount { get; set; }
    }

    public class SearchShipping
    {
        public string code { get; set; }
    }
}
