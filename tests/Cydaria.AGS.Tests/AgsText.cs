using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Cydaria.AGS.Tests
{
    /// <summary>
    /// Writes small AGS files for the tests. Cells are given comma separated, e.g. "LOCA_ID,GEOL_TOP".
    /// </summary>
    internal static class AgsText
    {
        public static string Write(IEnumerable<string> lines)
        {
            string path = Path.Combine(Path.GetTempPath(), "ags-" + Guid.NewGuid().ToString("N") + ".ags");
            File.WriteAllText(path, string.Join("\r\n", lines) + "\r\n");
            return path;
        }

        public static string Line(string descriptor, string cells)
        {
            IEnumerable<string> fields = cells.Split(',').Select(c => "\"" + c + "\"");
            return string.Join(",", (descriptor == null ? fields : new[] { "\"" + descriptor + "\"" }.Concat(fields)));
        }

        /// <summary>A version 4 group: GROUP, HEADING, UNIT and TYPE lines, one DATA line per row, then a blank line.</summary>
        public static IEnumerable<string> Group(string name, string headings, string units, string types, params string[] rows)
        {
            yield return Line("GROUP", name);
            yield return Line("HEADING", headings);
            yield return Line("UNIT", units);
            yield return Line("TYPE", types);
            foreach (string row in rows)
                yield return Line("DATA", row);
            yield return "";
        }

        /// <summary>A version 3 group: "**" group line, "*" heading line, an optional units line, then the data lines and a blank line.</summary>
        public static IEnumerable<string> Group3(string name, string headings, string units, params string[] rows)
        {
            yield return "\"**" + name + "\"";
            yield return Line(null, "*" + headings.Replace(",", ",*"));
            if (units != null)
                yield return Line(null, "<UNITS>" + units);
            foreach (string row in rows)
                yield return Line(null, row);
            yield return "";
        }

        /// <summary>PROJ, TRAN, UNIT, TYPE and ABBR groups that define what the LOCA and GEOL groups below use.</summary>
        public static IEnumerable<string> Definitions(bool withTran = true)
        {
            return Group("PROJ", "PROJ_ID,PROJ_NAME", ",", "ID,X", "P1,Test site")
                .Concat(withTran ? Group("TRAN", "TRAN_ISNO,TRAN_DATE,TRAN_PROD,TRAN_STAT,TRAN_AGS,TRAN_DLIM,TRAN_RCON", ",yyyy-mm-dd,,,,,", "X,DT,X,X,X,X,X", "1,2024-01-02,Tests,Final,4.0,|,+") : new string[0])
                .Concat(Group("UNIT", "UNIT_UNIT,UNIT_DESC", ",", "X,X", "m,metre", "yyyy-mm-dd,date"))
                .Concat(Group("TYPE", "TYPE_TYPE,TYPE_DESC", ",", "X,X", "ID,Identifier", "X,Text", "DT,Date", "2DP,Two decimal places", "PA,Abbreviation"))
                .Concat(Group("ABBR", "ABBR_HDNG,ABBR_CODE,ABBR_DESC", ",,", "PA,X,X", "LOCA_TYPE,CP,Cable percussion"));
        }

        public static IEnumerable<string> Loca(params string[] rows)
        {
            return Group("LOCA", "LOCA_ID,LOCA_TYPE,LOCA_FDEP", ",,m", "ID,PA,2DP", rows);
        }

        public static IEnumerable<string> Geol(params string[] rows)
        {
            return Group("GEOL", "LOCA_ID,GEOL_TOP,GEOL_BASE,GEOL_DESC", ",m,m,", "ID,2DP,2DP,X", rows);
        }

        /// <summary>A version 4 file with two boreholes and three strata.</summary>
        public static IEnumerable<string> SiteFile()
        {
            return Definitions()
                .Concat(Loca("BH1,CP,10.00", "BH2,CP,12.50"))
                .Concat(Geol("BH1,0.00,1.20,Clay", "BH1,1.20,3.00,Sand", "BH2,0.00,2.00,Gravel"));
        }

        /// <summary>Creates a submission, loads and stores the file in it.</summary>
        public static AGSAnalyser Store(string path, string submission = "site", AGSAnalyser analyser = null)
        {
            analyser = analyser ?? new AGSAnalyser();
            analyser.CreateSubmission(submission, true);
            analyser.LoadFiles(new[] { path }, submission);
            analyser.StoreFiles(submission);
            return analyser;
        }
    }
}
