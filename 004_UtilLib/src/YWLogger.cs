using System;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using System.Text;


namespace UtilLib
{
    /// <summary>
    /// Each line gets a timestamp and the class and method that logged it.
    /// </summary>
    public class YWLogger : StreamWriter
    {
        private string dateTimeFormat = "yyyy-MM-dd HH:mm:ss.fff";

        public YWLogger(BufferedStream bs) : base(bs)
        {
        }

        public override void WriteLine(string value)
        {//2 Stackframes vor
            string datestr=DateTime.Now.ToString(dateTimeFormat);
            // Frame 0 is this method and frame 1 its caller. Frame 2 is the method that called the
            // logging wrapper, so a direct call reports the caller's caller. A call from an entry
            // method has no such frame, and method and class stay empty.
            StackFrame frame = new StackFrame(2);
			MethodBase m = frame.GetMethod();
			
  			string method = m?.Name;
  			string name =   m?.ReflectedType?.Name;  			
  			
            base.WriteLine(format(datestr,name, method, value ));
        }
        
        private string format(string date, string classn, string method, string value){
        	
        	// Pads to 35 characters. When the text is cut, the closing ']' is lost, so format adds
        	// it back.
        	string classmeth = Utils.fixLengthString(classn+"->"+method+"]",35);
        	StringBuilder strb = new StringBuilder();
        	strb.Append("[").Append(date).Append("] ");
        	strb.Append("[").Append(classmeth);
        	if(classmeth.Trim().EndsWith("]")){
        		strb.Append("   ");
        	}else{
        		strb.Append("]  ");	
        	}
        	strb.Append(value);
        	return strb.ToString();
        }
    }
}
