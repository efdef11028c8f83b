/*
 * Shapes an XML genre reply for XmlSerializer: a response holds results, each result holds child
 * genres, and each child holds titles.
 */
using System.Xml.Serialization;

namespace App.Model
{
    public class GenreResponse
    {
        [XmlElement]
        public GenreResult[] Result { get; set; }
    }

    public class GenreResult
    {
        /// <summary>
        /// Children expects a wrapping element whose items are named Child.
        /// </summary>
        [XmlArrayItem("Child")]
        public GenreChild[] Children { get; set; }
    }

    public class GenreChild
    {
        public string Id { get; set; }

        /// <summary>
        /// Titles repeat directly under the child, without a wrapping element.
        /// </summary>
        [XmlElement]
        public GenreTitle[] Title { get; set; }
    }

    public class GenreTitle
    {
        public string Medium { get; set; }
    }
}
