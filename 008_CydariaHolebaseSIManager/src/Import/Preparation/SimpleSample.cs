/*
 * Holds a sample's descriptive fields and renders the non-null ones as one slash-separated line.
 */
using System;
using System.Linq;

namespace Cydaria.HolebaseSI.Manager.Import.Preparation
{
    public class SimpleSample
    {
        public string LocationId { get; set; }

        public string Identifier { get; set; }

        public decimal? Top { get; set; }

        public string Reference { get; set; }

        public string Type { get; set; }

        public override string ToString() =>
            GetStringRepresentation(LocationId, Identifier, Top, Reference, Type);

        /// <summary>
        /// Nulls are dropped rather than printed, so LocationId "BH1", a null Identifier and Top
        /// 2.5, with the rest null, give "BH1 / 2.5".
        /// </summary>
        private static string GetStringRepresentation(params object[] values) =>
            string.Join(" / ", values.Where(element => element != null).Select(element => element.ToString()).ToArray());
    }
}
