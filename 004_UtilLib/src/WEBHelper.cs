/*
 * Downloads a URL to a local file. On success it returns true and sets msg to null. On failure it
 * returns false, and msg holds the inner exception's message if there is one, otherwise the
 * exception's own message.
 */
using System;
using System.Net;


namespace UtilLib
{
	public class WEBHelper
	{
		public static bool download(string url, string local, out string msg){
			WebClient client;
			try{
				client = new WebClient();
				Console.Out.WriteLine("WEBHelper: Start Download of file "+url);
				client.DownloadFile(url, local);
				Console.Out.WriteLine("WEBHelper: End Download");
				
			}catch(Exception e){
				if(e.InnerException!=null){
					msg=e.InnerException.Message;
					Console.Out.WriteLine("WEBHelper: Webclient Exception:" +e.Message +"\n" +msg +"\n"+e.InnerException.GetType().Name);
				}else{
					msg=e.Message;
					Console.Out.WriteLine("WEBHelper: Webclient Exception:" +e.Message +"\n" +msg +"\n"+e.GetType().Name);
				}
				return false;
			}
			msg=null;
			return true;
		}
	}
}
