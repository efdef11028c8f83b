namespace App.Model
{
    /// <summary>
    /// A plain row of text fields; strings start null and Value7 starts at zero.
    /// </summary>
    public class Entry
    {
        public string Value1 { get; set; }

        public string Value2 { get; set; }

        public string Value3 { get; set; }

        public string Value4 { get; set; }

        public string Value5 { get; set; }

        public string Value6 { get; set; }

        public int Value7 { get; set; }

        public string Value8 { get; set; }

        public string Value9 { get; set; }
    }
}
