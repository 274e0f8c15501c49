/*
 * Reads the settings file ApplicationSpec.xml, from the program's startup folder or from a given
 * folder, and copies selected values into LogonInfo. It keeps the license-server folder in a
 * private static field, and the three path properties build on that field. The field starts empty,
 * so one ReadAppSpec overload must succeed, or WriteToAppSpec must run, before the properties
 * return more than their bare suffixes. WriteToAppSpec replaces the license-server value in the
 * startup-folder file and updates the same field. Each method catches exceptions, logs them
 * through LWErrorHandler and returns false.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Reflection;

namespace LWPlatform
{
	/// <summary>
	/// Summary description for AppSpec.
	/// </summary>
	public static class AppSpec
	{
		//this file is used to read and update the values from the ApplicationSpec file
		static string strSYSCFGFilePath = "";


		/// <summary>
		/// Gives the path of SYSCFG.DAT under the license-server folder: a stored folder of C:\LW
		/// yields C:\LW\SYSCFG\SYSCFG.DAT, and before any read or write it yields
		/// \SYSCFG\SYSCFG.DAT.
		/// </summary>
		public static string SYSCFGFilePath
		{
			get { return strSYSCFGFilePath + "\\SYSCFG\\SYSCFG.DAT"; }
		}

		/// <summary>
		/// Points at an .mdb file in the stored folder, while ReadAppSpec sets
		/// LogonInfo.I18NFilePath to an .xml file there; these are two separate values.
		/// </summary>
		public static string I18NFilePath
		{
			get { return strSYSCFGFilePath + "\\LWI18NRES.mdb"; }
		}

		/// <summary>
		/// Returns the stored folder itself, which stays empty until a read or write has set it.
		/// </summary>
		public static string ControlFilePath
		{
			get { return strSYSCFGFilePath ; }
		}
		
		#region Function to Read the Application Specification
		/// <summary>
		/// Function to read the Application specification from the application spec file (ApplicationSpec.xml).
		/// </summary>
		/// <returns>returns of type bool</returns>
		public static bool ReadAppSpec()
		{
			string stdFilePath = "";
			string strLicenseServer = string.Empty;
			string strConfigStatus = string.Empty;
			string lsession6Status = string.Empty;
            string strPlatformServerPath = string.Empty;
            string strPlatformServerPort = string.Empty;
        

			try
			{
				// The spec file is looked up next to the running executable, so this overload
				// depends on where the program was installed.
				stdFilePath = System.Windows.Forms.Application.StartupPath;
				stdFilePath = stdFilePath + @"\ApplicationSpec.xml";

				if (System.IO.File.Exists(stdFilePath) == true)
				{
					XmlDocument xmlDocument = new XmlDocument();
					xmlDocument.Load(stdFilePath);

					// LICENSE_SERVER is required, and the value of its first attribute becomes the
					// stored folder. If the element is absent, the null node throws here; the
					// catch below logs it and the method returns false without touching LogonInfo.
					XmlNode node = xmlDocument.SelectSingleNode("//LICENSE_SERVER");
					XmlAttributeCollection attribColl = node.Attributes;
					strLicenseServer = attribColl.Item(0).FirstChild.Value;



					// APPCONFIG is optional. When it is missing or its attribute is empty,
					// LogonInfo.IsConfigFileRefresh keeps whatever value it already had.
					XmlNode configNode = xmlDocument.SelectSingleNode("//APPCONFIG");
					if (configNode != null)
					{
						XmlAttributeCollection attribConfig = configNode.Attributes;
						strConfigStatus = attribConfig.Item(0).FirstChild.Value;

						if (!string.IsNullOrEmpty(strConfigStatus))
						{

							// Convert.ToBoolean accepts only true or false, in any letter case.
							// Any other text throws, and the catch then returns false before the
							// later settings are read.
							LogonInfo.IsConfigFileRefresh = Convert.ToBoolean(strConfigStatus);
						}
					}

					// The launch delay falls back to 4000 when the element is absent or its first
					// attribute is empty. Non-numeric text makes Convert.ToInt32 throw, which ends
					// the read as a failure.
					XmlNode LMlsession6Node = xmlDocument.SelectSingleNode("//LSESSION6");
					if (LMlsession6Node != null)
					{
						XmlAttributeCollection LMlsession6Attribute = LMlsession6Node.Attributes;
						lsession6Status = LMlsession6Attribute.Item(0).FirstChild.Value;
						if (!string.IsNullOrEmpty(lsession6Status))
						{

							LogonInfo.LSession6LaunchDelayTime = Convert.ToInt32(lsession6Status);
						}
						else
						{
                            LogonInfo.LSession6LaunchDelayTime = 4000;
						}
					}
					else
					{
                        LogonInfo.LSession6LaunchDelayTime = 4000;
	
					}

                    // A missing server path is only logged, with log type TRC. Reading continues,
                    // and LogonInfo.PlatformServerPath keeps its earlier value.
                    XmlNode LMserverPathNode = xmlDocument.SelectSingleNode("//PLATFORM_SERVER_PATH");
                    if (LMserverPathNode != null)
                    {
                        XmlAttributeCollection LMServerPathAttribute = LMserverPathNode.Attributes;
                        strPlatformServerPath = LMServerPathAttribute.Item(0).FirstChild.Value;
                        if (!string.IsNullOrEmpty(strPlatformServerPath))
                        {

                            LogonInfo.PlatformServerPath = Convert.ToString(strPlatformServerPath);
                        }
                        else
                        {
                            LWErrorHandler.LogErrorToFile("Platform server path not found in ApplicationSpec", Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.TRC.ToString(), Application.ProductName, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "AppSpec.cs", "ReadAppSpec");
                        }
                    }
                    else
                    {
                        LWErrorHandler.LogErrorToFile("Platform server path not found in ApplicationSpec", Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.TRC.ToString(), Application.ProductName, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "AppSpec.cs", "ReadAppSpec");

                    }
                    // This overload reads PLATFORM_SERVER_PORT_TCP, while the folder overload
                    // reads PLATFORM_SERVER_PORT. Both default the port string to 8990.
                    XmlNode LMserverPortNode = xmlDocument.SelectSingleNode("//PLATFORM_SERVER_PORT_TCP");
                    if (LMserverPortNode != null)
                    {
                        XmlAttributeCollection LMServerPortAttribute = LMserverPortNode.Attributes;
                        strPlatformServerPort = LMServerPortAttribute.Item(0).FirstChild.Value;
                        if (!string.IsNullOrEmpty(strPlatformServerPort))
                        {

                            LogonInfo.PlatformServerPort = Convert.ToString(strPlatformServerPort);
                        }
                        else
                        {
                            LogonInfo.PlatformServerPort = "8990";
                        }
                    }
                    else
                    {
                        LogonInfo.PlatformServerPort = "8990";

                    }


					// This check runs only after all LogonInfo values are written, so a false
					// result here still leaves those settings applied.
					if (string.IsNullOrEmpty(strLicenseServer))
					{
						return false;
					}

					// Example: a first attribute of C:\LW becomes the stored folder and makes
					// LogonInfo.I18NFilePath C:\LW\LWI18NRES.xml.
					strSYSCFGFilePath = strLicenseServer;
					LogonInfo.I18NFilePath = strSYSCFGFilePath + @"\LWI18NRES.xml";
					return true;
				}
				// When there is no spec file in the startup folder, nothing is read or changed.
				return false;
			}

			catch (Exception err)
			{
				LWErrorHandler.LogErrorToFile(err, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.ERR.ToString());
				return false;
			}
		}

      
		/// <summary>
		/// Function overloading to read the Application specification from the path where the application spec file is placed.
		/// </summary>
		/// <param name="strFilePath">Path where the file is placed.</param>
		/// <returns>returns of type bool</returns>
		public static bool ReadAppSpec(string strFilePath)
		{
			string strLicenseServer = string.Empty;
			string strConfigStatus = string.Empty;
			string lsession6Status = string.Empty;
            string strPlatformServerPath = string.Empty;
            string strPlatformServerPort = string.Empty;
			try
			{
				
				// The file name is appended after a backslash, so a folder given as C:\Cfg becomes
				// C:\Cfg\ApplicationSpec.xml.
				strFilePath = strFilePath + @"\ApplicationSpec.xml";

				if (System.IO.File.Exists(strFilePath) == true)
				{
					XmlDocument xmlDocument = new XmlDocument();
					xmlDocument.Load(strFilePath);


					// Follows the same steps as the parameterless overload, in the same order,
					// with the same defaults and failure paths; only the source folder and the
					// port element name differ.
					XmlNode node = xmlDocument.SelectSingleNode("//LICENSE_SERVER");
					XmlAttributeCollection attribColl = node.Attributes;
					strLicenseServer = attribColl.Item(0).FirstChild.Value;

					XmlNode configNode = xmlDocument.SelectSingleNode("//APPCONFIG");
					if (configNode != null)
					{
						XmlAttributeCollection attribConfig = configNode.Attributes;
						strConfigStatus = attribConfig.Item(0).FirstChild.Value;
						if (!string.IsNullOrEmpty(strConfigStatus))
						{

							LogonInfo.IsConfigFileRefresh = Convert.ToBoolean(strConfigStatus);
						}
					}
				

					XmlNode LMlsession6Node = xmlDocument.SelectSingleNode("//LSESSION6");
					if (LMlsession6Node != null)
					{
						XmlAttributeCollection LMlsession6Attribute = LMlsession6Node.Attributes;
						lsession6Status = LMlsession6Attribute.Item(0).FirstChild.Value;
						if (!string.IsNullOrEmpty(lsession6Status))
						{

							LogonInfo.LSession6LaunchDelayTime = Convert.ToInt32(lsession6Status);
						}
						else
						{
                            LogonInfo.LSession6LaunchDelayTime = 4000;
						}
					}
					else
					{

                        LogonInfo.LSession6LaunchDelayTime = 4000;
					}

                    XmlNode LMserverPathNode = xmlDocument.SelectSingleNode("//PLATFORM_SERVER_PATH");
                    if (LMserverPathNode != null)
                    {
                        XmlAttributeCollection LMServerPathAttribute = LMserverPathNode.Attributes;
                        strPlatformServerPath = LMServerPathAttribute.Item(0).FirstChild.Value;
                        if (!string.IsNullOrEmpty(strPlatformServerPath))
                        {

                            LogonInfo.PlatformServerPath = Convert.ToString(strPlatformServerPath);
                        }
                        else
                        {
                            LWErrorHandler.LogErrorToFile("Platform server path not found in ApplicationSpec", Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.TRC.ToString(), Application.ProductName, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "AppSpec.cs", "ReadAppSpec");
                        }
                    }
                    else
                    {
                        LWErrorHandler.LogErrorToFile("Platform server path not found in ApplicationSpec", Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.TRC.ToString(), Application.ProductName, Assembly.GetExecutingAssembly().FullName, Assembly.GetExecutingAssembly().FullName, "AppSpec.cs", "ReadAppSpec");

                    }

                    // The element name here lacks the _TCP suffix used by the startup-folder
                    // overload.
                    XmlNode LMserverPortNode = xmlDocument.SelectSingleNode("//PLATFORM_SERVER_PORT");
                    if (LMserverPortNode != null)
                    {
                        XmlAttributeCollection LMServerPortAttribute = LMserverPortNode.Attributes;
                        strPlatformServerPort = LMServerPortAttribute.Item(0).FirstChild.Value;
                        if (!string.IsNullOrEmpty(strPlatformServerPort))
                        {

                            LogonInfo.PlatformServerPort = Convert.ToString(strPlatformServerPort);
                        }
                        else
                        {
                            LogonInfo.PlatformServerPort = "8990";
                        }
                    }
                    else
                    {
                        LogonInfo.PlatformServerPort = "8990";

                    }
					if (string.IsNullOrEmpty(strLicenseServer))
					{
						return false;
					}
					strSYSCFGFilePath = strLicenseServer;
					LogonInfo.I18NFilePath = strSYSCFGFilePath + @"\LWI18NRES.xml";
					return true;
				}

				return false;
			}
			catch (Exception err)
			{
				LWErrorHandler.LogErrorToFile(err, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.ERR.ToString());
				return false;
			}
		}
		#endregion

		#region Function to Write the Application Specification
        /// <summary>
        /// Function to write or update the Application specification from the application spec file (ApplicationSpec.xml).
        /// </summary>
        /// <returns>returns of type bool</returns>
        public static bool WriteToAppSpec(string FilePath)
		{
			string stdFilePath = "";

			try
			{
				// This always edits the spec file in the startup folder, even when the settings
				// were read through the folder overload.
				stdFilePath = System.Windows.Forms.Application.StartupPath;
				stdFilePath = stdFilePath + @"\ApplicationSpec.xml";

				if (System.IO.File.Exists(stdFilePath) == true)
				{
					string FullFilePath = "";

					XmlDocument xmlDocument = new XmlDocument();
					xmlDocument.Load(stdFilePath);


					XmlNode node = xmlDocument.SelectSingleNode("//LICENSE_SERVER");
					XmlAttributeCollection attribColl = node.Attributes;
					// Overwrites the first attribute of LICENSE_SERVER, the same one the read
					// methods take the folder from. The document is saved before memory is
					// updated, so if the save throws, the stored folder stays unchanged.
					attribColl.Item(0).FirstChild.Value = FilePath;
					xmlDocument.Save(stdFilePath);

					FullFilePath = attribColl.Item(0).FirstChild.Value;

					// Unlike ReadAppSpec, this does not refresh LogonInfo.I18NFilePath or any
					// other LogonInfo value.
					strSYSCFGFilePath = FullFilePath;


					return true;
				}

				// When the spec file is missing, no file is created and the stored folder is
				// unchanged.
				return false;
			}
			catch (Exception err)
			{
				LWErrorHandler.LogErrorToFile(err, Error.SECURITY_LEVEL.ERROR.ToString(), Error.LOG_TYPE.ERR.ToString());
				return false;
			}
		}
		#endregion
	}
}
