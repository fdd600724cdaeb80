/*
 * Holds a current and a new mark plus four sort-mark id strings as settable properties, and
 * renders all six as one line of text.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace JalvoFen.Revit.Extentions.Common.Controls.SortMarkClasses.Controllers
{
    public class SortMarkViewItem
    {
        public string CurrentMark { get; set; }
        public string NewMark { get; set; }
        public string SortMarkId { get; set; }
        public string LastSortMarkId { get; set; }
        public string CalculatedSortMarkId { get; set; }
        public string LastCalculatedSortMarkId { get; set; }


        /// <summary>
        /// Null properties show as empty text because string concatenation treats null as empty;
        /// the two calculated ids are labelled as indexes.
        /// </summary>
        public override string ToString()
        {
            return "CurrentMark : " + CurrentMark + ", New Mark : " + NewMark + ", Sort Mark Id : " + SortMarkId + ", Last Sort Mark Id : " + LastSortMarkId+", Calculated Index : "+ CalculatedSortMarkId+ ", Last Calculated Index : "+ LastCalculatedSortMarkId;
        }

    }
}
