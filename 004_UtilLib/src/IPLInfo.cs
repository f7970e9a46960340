using System;
using System.Collections;

namespace UtilLib{
    
    
    /// <summary>
    ///  Abstraktion eines IPL Anmerkung für die Sortierung auf Datum
    /// </summary>
    public class IPLInfo
    {
        /// <summary>
        /// nomales Datum
        /// </summary>
        public DateTime date;

        /// <summary>
        /// Startdatum des IPL Eintrags
        /// </summary>
        public DateTime dateStart;

        /// <summary>
        /// Enddatum des IPL Eintrags
        /// </summary>
        public DateTime dateEnd;

        /// <summary>
        /// Starttime des IPL Eintrags
        /// </summary>
        public String timeStart = "";

        /// <summary>
        /// Endtime des IPL Eintrags
        /// </summary>
        public String timeEnd = "";

        /// <summary>
        /// Kommentar zu diesem Zeitpunkt
        /// </summary>
        public String comment = "";

        /// <summary>
        /// Secmenent Anchor identifier des IPL Eintrags
        /// </summary>
        public String anchor = "";

        /// <summary>
        /// Typ des Eintrags anktuell "Text" oder "Photo"
        /// </summary>
        public String type = "Text";

        /// <summary>
        /// Location des Eintrags falls type=="Photo"
        /// </summary>
        public String uri = "";

        /// <summary>
        /// Quellpfad des Eintrags
        /// </summary>
        public String sourcePath = "";
    }
    
    /// <summary>
    /// Implements IComparer class
    /// Sorts IPLInfo based on Date
    /// </summary>
    public class IplinfoCompare: IComparer{  
         
       /// <summary> Method Compare </summary>
       public int Compare(Object objA, Object objB){
          IPLInfo ipA = (IPLInfo) objA;
          IPLInfo ipB = (IPLInfo) objB;
          return ipA.date.CompareTo(ipB.date);
       }
  }
}
