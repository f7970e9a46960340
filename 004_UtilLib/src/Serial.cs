/*
 * Keeps one serial connection shared by the whole process. Callers may choose a port name with
 * setPort, and writePort or readPort open the port on first use at 9600 baud, 8 data bits, no
 * parity and one stop bit. If no name was set, the port falls back to COM1.
 */
using System;
using System.IO.Ports;

namespace UtilLib
{
	public sealed class Serial
	{
		private static readonly Serial instance = new Serial();

		private bool isPortOpen = false;

		private SerialPort port = null;
		private string serialPortName = null;
		

		/**
		 * private constructor
		 */
		Serial()
		{

		}

		public static Serial Instance
		{
			get
			{
				return instance;
			}
		}



		public void setPort(string serialPort){
			serialPortName = serialPort;
		}

		public string[] getSerialPorts(){
			string[] str=null;
			try{
				str = SerialPort.GetPortNames();
			}catch(System.Exception e){
				Console.Out.WriteLine("SERIAL: Fehler bei Abfrage der Ports : \n" +e.Message);
			}
			return str;
		}
		public void openPort(){
			if(isPortOpen){
				return;
			}
			if(serialPortName==null){
				serialPortName = "COM1";
			}		
			
			port = new SerialPort(serialPortName,9600,Parity.None,8,StopBits.One);
			port.Open();
			isPortOpen=true;
		}

		
  		public void writePort(string msg){
  			if(!isPortOpen){
  				openPort();
  			}
  			port.Write(msg);
		}
  		
  		
  		
  		/// <summary>
  		/// Returns null, not an empty string, when no bytes are buffered, so callers must test for
  		/// null. It never waits for data to arrive.
  		/// </summary>
  		public string readPort(){
  			string retval = null;
  			if(!isPortOpen){
  				openPort();
  			}
  			if(port.BytesToRead > 0){ //nichts daneben
	   				retval = port.ReadExisting();
  				
  			}
  			return retval;
		}
		
		public void closePort(){
			if(isPortOpen){
				port.Close();
				port.Dispose();
				isPortOpen=false;
			}
		}

	}
}
