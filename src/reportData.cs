/*
 * Holds, as one object, the values that describe a yacht for a report: its name and ID, a
 * ListView, a margin, and a Kg value with LCG, TCG and VCG values for each group. It has only
 * auto-properties and no logic, so callers fill it and read it back.
 */
using System.Data.SqlClient;

namespace DorreNex
{
    class reportData
    {
        public string yachtName { get; set; }
        public int yachtID { get; set; }
        /// <summary>
        /// Stores a reference to the form's control, not a copy of its items.
        /// </summary>
        public System.Windows.Forms.ListView listView { get; set; }
        public string margin { get; set; }

        /// <summary>
        /// Values are kept as strings, so nothing here parses, checks or converts them.
        /// </summary>
        public string personKg { get; set; }
        public string totalPassengerKg { get; set; }

        public string PassengerLCG { get; set; }
        public string PassengerTCG { get; set; }
        public string PassengerVCG { get; set; }
        public string lsKg { get; set; }
        public string lsLCG { get; set; }
        public string lsTCG { get; set; }
        public string lsVCG { get; set; }


        public string hlKg { get; set; }
        public string hlLCG { get; set; }
        public string hlTCG { get; set; }
        public string hlVCG { get; set; }

        public string flKg { get; set; }
        public string flLCG { get; set; }
        public string flTCG { get; set; }
        public string flVCG { get; set; }

        public string depVCG { get; set; }
        public string depTCG { get; set; }
        public string depLCG { get; set; }
        public string depKg { get; set; }

        public string ArrTCG { get; set; }
        public string ArrLCG { get; set; }
        public string ArrVCG { get; set; }
        public string ArrKg { get; set; }

        /// <summary>
        /// A plain flag; this class sets no default beyond false.
        /// </summary>
        public bool isDetailed { get; set; }

    }
}
