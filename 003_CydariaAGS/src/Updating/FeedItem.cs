/*
 * Holds a feed entry's link and publish date and orders entries by that date.
 */
using System;

namespace Cydaria.AGS.Updating
{
    public class FeedItem : IComparable<FeedItem>
    {
        private string _link = null;
        private DateTime _publishDate = DateTime.MinValue;

        public FeedItem(string link, string pubDate)
        {
            _link = link;
            // If the text can't be parsed, TryParse leaves the date at DateTime.MinValue, so such
            // items sort before all dated ones.
            DateTime.TryParse(pubDate, out _publishDate);
        }

        public string Link {
            get {
                return _link;
            }
        }

        public DateTime PublishDate
        {
            get {
                return _publishDate;
            }
        }


        #region IComparable<FeedItem> Members

        /// <summary>
        /// Orders by date, earliest first, and throws if other is null.
        /// </summary>
        public int CompareTo(FeedItem other)
        {
            return this.PublishDate.CompareTo(other.PublishDate);
        }

        #endregion
    }
}
