/*
 * Keeps one shared settings object that mirrors chosen Form1 controls and fields in an XML file in
 * the per-user application data folder. initDefaults must run first: it snapshots the form's
 * current values, and the keys of that snapshot are the only settings readSettings and
 * saveSettings handle. Each key is also the name of a public Form1 field, read and written by
 * reflection. Its prefix (numeric, int, combo, check, string) picks the control type, the cast and
 * the text parser. saveSettings writes only values that differ from the snapshot, and readSettings
 * applies what the file holds, so a missing element leaves the form's value unchanged.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Xml;
using UtilLib;
using System.Reflection;
using System.Globalization;

namespace IGCGeFlight
{
	/// <summary>
	/// Singleton holding the user settings of the main form.
	/// </summary>
	public sealed class UserSettings
	{
		/// <summary>
		/// Created once when the type is initialised; the private constructor stops any other
		/// instance being made.
		/// </summary>
		private static readonly UserSettings instance=new UserSettings();

		private static string filename = Application.UserAppDataPath+"\\UserSetting.xml";

		/// <summary>
		/// Key is a Form1 field name and value is the boxed value at snapshot time. Its runtime
		/// type must match the casts in saveSettings: decimal for numeric, bool for check, int for
		/// combo and int, string for string.
		/// </summary>
		private Hashtable defaults = new Hashtable();

		private UserSettings()
		{
		}

		public static UserSettings Instance
		{
			get
			{
				return instance;
			}
		}

		/// <summary>
		/// Setzt die Defaults Werte. Wird vor erstem Laden der Werte aus der Config Datei 
		/// aufgerufen.
		/// </summary>
		/// <param name="form"></param>
		public void  initDefaults(Form1 form)
		{
			// Hashtable.Add throws on a duplicate key, so a second initDefaults call on the
			// singleton fails here.
			defaults.Add("numericFrames", form.numericFrames.Value);
			defaults.Add("numericCamSpeed", form.numericCamSpeed.Value);
			defaults.Add("numericUTC", form.numericUTC.Value);
			defaults.Add("numericENL", form.numericENL.Value);
			// Plain int field, not a control; the int prefix makes the other methods get and set
			// it directly.
			defaults.Add("intPathOffset", form.intPathOffset);
			defaults.Add("numericTherm", form.numericTherm.Value);
			defaults.Add("numericRelaxTime", form.numericRelaxTime.Value);
			defaults.Add("numericZoomSec", form.numericZoomSec.Value);
			defaults.Add("numericAltOffset", form.numericAltOffset.Value);
			defaults.Add("intMinFixInt", form.intMinFixInt);
			defaults.Add("intFlarmShift", form.intFlarmShift);
			defaults.Add("intShowPerformance", form.intShowPerformance);

			defaults.Add("checkGauge", form.checkGauge.Checked);
			defaults.Add("checkPressure", form.checkPressure.Checked);
			defaults.Add("checkBoxBanking", form.checkBoxBanking.Checked);
			defaults.Add("checkTec", form.checkTec.Checked);
			defaults.Add("checkComments", form.checkComments.Checked);
			defaults.Add("checkOptimize", form.checkOptimize.Checked);
			defaults.Add("checkLayers", form.checkLayers.Checked);

			// SelectedIndex is stored, so a combo with no selection snapshots -1.
			defaults.Add("comboBoxUnits", form.comboBoxUnits.SelectedIndex);
			defaults.Add("comboBoxVeloType", form.comboBoxVeloType.SelectedIndex);
			defaults.Add("comboBoxGoogleEarth", form.comboBoxGoogleEarth.SelectedIndex);

			defaults.Add("comboSkip", form.comboSkip.SelectedIndex);
			
			defaults.Add("stringNews", form.stringNews);

			defaults.Add("intWindowWidth", form.intWindowWidth);
			defaults.Add("intWindowHeight", form.intWindowHeight);

			Console.Out.WriteLine("UserSettings: Defaults initialized");
		}

		/// <summary>
		/// Setzt die Form mit Default Werten
		/// </summary>
		/// <param name="form"></param>
		public void  resetDefaults(Form1 form)
		{
			setValues(form, defaults);
		}

		/// <summary>
		/// Die akt.UserSettings aus File lesen -Form wird gesetzt.
		/// Nach diesem Aufruf sollte saveSettings noch NICHT aufgerufen werden!
		/// </summary>
		/// <param name="form"></param>
		public  void readSettings(Form1 form)
		{
			XmlDocument doc ;
			try
			{
				// On any read failure, such as no file yet on first start, the form keeps its
				// current values.
				doc = XMLHelper.fromXmlFile(filename);
			}
			catch(Exception ex)
			{
				Console.Out.WriteLine("UserSettings: Couldnt read file: "+filename+ex.Message);
				return;
			}

			    		
			// read from userSettingsFile
			Type type=form.GetType();

			IDictionaryEnumerator enu = defaults.GetEnumerator();
			// Collects only the settings actually found in the file, so setValues touches nothing
			// else.
			Hashtable readSettings = new Hashtable();

			while(enu.MoveNext())
			{
				string value = (string)enu.Key;
				XmlElement elem = (XmlElement)XMLHelper.getFirstNodeByName(doc.DocumentElement, value);
				if(elem != null)
				{
					string data = elem.InnerText;
					Console.Out.WriteLine("UserSettings: Gelesen: "+value+" "+data);
					
					if(value.StartsWith("numeric"))
					{
						// Invariant culture matches how saveSettings writes the number, so "2.5"
						// reads as 2.5 whatever the user's decimal separator.
						readSettings.Add(value, decimal.Parse(data,CultureInfo.InvariantCulture));
					}
					else if(value.StartsWith("int"))
					{
						readSettings.Add(value, int.Parse(data,CultureInfo.InvariantCulture));
					}
					else if(value.StartsWith("combo"))
					{
						readSettings.Add(value, int.Parse(data,CultureInfo.InvariantCulture));
					}
					else if(value.StartsWith("check"))
					{
						// bool.Parse accepts the "True" or "False" text that saveSettings writes.
						readSettings.Add(value, bool.Parse(data));
					}
					else if(value.StartsWith("string"))
					{
						readSettings.Add(value, data);
					}
				}
			}

			Console.Out.WriteLine("UserSettings: Settings gelesen");

			setValues(form, readSettings);
		}


		/// <summary>
		/// Rebuilds the file from scratch on every call. A setting changed back to its default is
		/// left out, so the next start keeps whatever value the form holds for it.
		/// </summary>
		public void saveSettings(Form1 form)
		{			
		
			//Speichern
			XmlDocument doc = new XmlDocument();
			// Root element with a fixed name and namespace URI; each child element is named after
			// its setting key.
			XmlElement root=doc.CreateElement("kml", @"http://settings.example/UserSettings/1");
			doc.AppendChild(root);

			Type type=form.GetType();

			IDictionaryEnumerator enu = defaults.GetEnumerator();
			while(enu.MoveNext())
			{
				string name = (string)enu.Key;
				
				// The try is per setting, so a missing field or a failed cast is logged and the
				// remaining settings are still saved.
				try
				{
					if(name.StartsWith("numeric"))
					{
						NumericUpDown nu = (NumericUpDown)type.GetField(name).GetValue(form);
						// Decimal equality ignores scale, so 10 and 10.0 count as unchanged and
						// are not written.
						if(nu.Value != (decimal)enu.Value)
						{
							XMLHelper.appendNode(doc, root, name, nu.Value.ToString(CultureInfo.InvariantCulture), null, null);
						}
					}
					else if(name.StartsWith("check"))
					{
						CheckBox cb = (CheckBox) type.GetField(name).GetValue(form);
						if(cb.Checked != (bool)enu.Value)
						{
							XMLHelper.appendNode(doc, root, name, cb.Checked.ToString(CultureInfo.InvariantCulture), null, null);
						}
					}
					else if(name.StartsWith("combo"))
					{
						ComboBox cb = (ComboBox) type.GetField(name).GetValue(form);
						if(cb.SelectedIndex != (int)enu.Value)
						{
							XMLHelper.appendNode(doc, root, name, cb.SelectedIndex.ToString(CultureInfo.InvariantCulture), null, null);
						}
					}
					else if(name.StartsWith("string"))
					{
						String s =(String)type.GetField(name).GetValue(form);
						// A null field value makes Equals throw; the catch logs it and that
						// setting is not written.
						if(!s.Equals( (string)enu.Value))
						{
							XMLHelper.appendNode(doc, root, name, s, null, null);
						}
					}
					else if(name.StartsWith("int"))
					{
						int s =(int)type.GetField(name).GetValue(form);
						if(!s.Equals((int)enu.Value))
						{
							XMLHelper.appendNode(doc, root, name, s.ToString(CultureInfo.InvariantCulture), null, null);
						}
					}
				}
				catch (Exception ex)
				{
					Console.Out.WriteLine("UserSettings: Setting couldnt be saved: "+name);
					Console.Out.WriteLine(ex.Message);
					Console.Write(ex.StackTrace);
					Console.Out.WriteLine(" END");
				}
			}

			//Ins File
			try
			{
				XMLHelper.toXmlFile(filename, doc);
				Console.Out.WriteLine("UserSettings: Geschrieben");
			}
			catch(Exception ex)
			{
				Console.Out.WriteLine("UserSettings: XML File couldnt be written");
				Console.Out.WriteLine(ex.Message);
				Console.Write(ex.StackTrace);
			}
		}
		
		/// <summary>
		/// Applies a key-to-value table to the form using the same prefix rules as saveSettings.
		/// One try surrounds the whole loop, so the first failing entry stops all that follow it.
		/// Hashtable order is unspecified, so which entries were already applied cannot be
		/// predicted. A NumericUpDown value outside Minimum and Maximum, or a combo index out of
		/// range, throws here.
		/// </summary>
		private void setValues(Form1 form, Hashtable werte)
		{
			Type type = form.GetType();
			
			IDictionaryEnumerator enu = werte.GetEnumerator();
			try
			{				
				while(enu.MoveNext())
				{
					if(((String)enu.Key).StartsWith("numeric"))
					{
						NumericUpDown nu = (NumericUpDown) type.GetField((string)enu.Key).GetValue(form);
						nu.Value = (decimal)enu.Value;
					}
						
					else if(((String)enu.Key).StartsWith("check"))
					{
						CheckBox nu = (CheckBox) type.GetField((string)enu.Key).GetValue(form);
						nu.Checked = (bool)enu.Value;
					}
					else if(((String)enu.Key).StartsWith("combo"))
					{
						ComboBox nu = (ComboBox) type.GetField((string)enu.Key).GetValue(form);
						nu.SelectedIndex = (int)enu.Value;
					}
					else if(((String)enu.Key).StartsWith("string"))
					{
						type.GetField((string)enu.Key).SetValue(form, (string)enu.Value);
					}
					else if(((String)enu.Key).StartsWith("int"))
					{
						type.GetField((string)enu.Key).SetValue(form, (int)enu.Value);
					}
				}
			}
			catch (Exception ex)
			{
				Console.Out.WriteLine("UserSettings: Values couldnt be set ");
				Console.Out.WriteLine(ex.Message);
				Console.Write(ex.StackTrace);
			}
		}
	}
}
