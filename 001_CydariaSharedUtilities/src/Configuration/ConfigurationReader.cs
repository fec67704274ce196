/*
 * Reads key/value settings from the appSettings section of an XML configuration file and returns
 * them as strings, ints or bools. Every public lookup reloads the file through LoadConfigFile, so
 * edits to the file show up on the next call with no caching. The private GetConfiguration then
 * scans the section's child elements for a matching key attribute and expands any ${name}
 * references in the value via HandleEmbeddedKeys, which calls back into the same lookup. Failures
 * set the Error property. The typed overloads turn most failures into the caller's default value,
 * while null or empty keys always throw.
 */
using System;
using System.IO;
using System.Xml;
using System.Web;
using System.Text;

namespace Cydaria.Shared.Utilities.Configuration
{
    public class ConfigurationReader
    {
        public ConfigurationReader()
        {    
        }

        /// <summary>
        /// A null or empty path only records a message in Error and leaves the path empty, so the
        /// first lookup fails when LoadConfigFile checks ConfigFilePath.
        /// </summary>
        public ConfigurationReader(string configFilePath)
        {
            if (String.IsNullOrEmpty(configFilePath))
            {
                _error = "Config File Path not set";
                return;
            }

            _configFilePath = configFilePath;
        }

        public ConfigurationReader(FileInfo configFile)
        {
            // A null FileInfo leaves the path empty, so it fails the same way as an empty string
            // path.
            _configFilePath = (configFile != null) ? configFile.ToString() : string.Empty;
        }

        /// <summary>
        /// Returns null instead of a reader when GetWebInstanceConfigFileLocation yields null or an
        /// empty string.
        /// </summary>
        public static ConfigurationReader GetWebInstance()
        {
            string configFileLoc = GetWebInstanceConfigFileLocation();

            if (configFileLoc != null && configFileLoc.Length > 0)
            {
                return new ConfigurationReader(configFileLoc);
            }
            else
            {
                return null;
            }
        }

        public void SetWebInstanceConfigFileLocation()
        {
            // Overwrites any path already set, including with null if the location lookup returns
            // null.
            ConfigFilePath = GetWebInstanceConfigFileLocation();
        }

        public static string GetWebInstanceConfigFileLocation(){
            return null;
        }


        private string _configFilePath = String.Empty;
        /// <summary>
        /// Only failure paths assign this, so a later successful lookup does not clear an earlier
        /// message.
        /// </summary>
        private string _error = string.Empty;

        public string ConfigFilePath
        {
            get{
                return _configFilePath;
            }
            set{
                _configFilePath = value;
            }
        }

        /// <summary>
        /// Returns the error message if an error has occured. Otherwise, returns an empty string. 
        /// </summary>
        public string Error
        {
            get{
                return _error;
            }
        }

        /// <summary>
        /// Strict lookup: any failure while loading or resolving is rethrown as a plain Exception
        /// carrying only the inner message, so the original exception type is lost.
        /// </summary>
        public string GetConfiguration(string key)
        {
	        string value;
	            
	        if(!String.IsNullOrEmpty(key))
	        {
	            try
	            {
		            value = GetConfiguration(key,LoadConfigFile());
	            }
	            catch(Exception ex)
	            {
		            throw new Exception("Exception from configuration reader : " + ex.Message);
	            }
	        }
	        else
	        {
		        if(key == null)
		        {
			        _error = "Supplied key was null!";
			        throw new ArgumentNullException(_error); 
		        }
		        else
		        {
			        _error = "Supplied key was blank!";
			        throw new ArgumentNullException(_error);
		        }
	        }	 
	        return value;
        }
        
        /// <summary>
        /// Lenient lookup: a missing file, section, key or value attribute all yield defaultValue,
        /// but a null or empty key still throws.
        /// </summary>
        public string GetConfiguration(string key, string defaultValue)
        {
	        string value;
	            
	        if(!String.IsNullOrEmpty(key))
	        {
	            try
	            {
		            value = GetConfiguration(key,LoadConfigFile());
	            }
	            catch
	            {
		            value = defaultValue;
	            }
	        }
	        else
	        {
		        if(key == null)
		        {
			        _error = "Supplied key was null!";
			        throw new ArgumentNullException(_error); 
		        }
		        else
		        {
			        _error = "Supplied key was blank!";
			        throw new ArgumentException(_error);
		        }
	        }	    
	                    
	        return value;
        }

        /// <summary>
        /// A missing key, an empty value or text that int.Parse rejects (for example "12a") all
        /// return defaultValue.
        /// </summary>
        public int GetConfiguration(string key, int defaultValue)
        {
	        if(!String.IsNullOrEmpty(key))
	        {
	            try
	            {
		            string value = GetConfiguration(key,LoadConfigFile());
		            if (string.IsNullOrEmpty(value))
		            {
		                return defaultValue;
		            }
		            try
		            {
		                return int.Parse(value);
		            }
		            catch
		            {
		                return defaultValue;
		            }
	            } 
	            catch
	            {
		            return defaultValue;
	            }
	        }
	        else
	        {
		        if(key == null)
		        {
			        _error = "Supplied key was null!";
			        throw new ArgumentNullException(_error); 
		        }
		        else
		        {
			        _error = "Supplied key was blank!";
			        throw new ArgumentException(_error);
		        }
	        }	                      
        }

        public bool GetConfiguration(string key, bool defaultValue)
        {
	        if(!String.IsNullOrEmpty(key))
	        {
	            try
	            {
		            string value = GetConfiguration(key,LoadConfigFile());
    		        
		            if (string.IsNullOrEmpty(value))
		            {
		                return defaultValue;
		            }
    		        
		            // Trimming and lowercasing first means " TRUE " becomes "true" and returns
		            // true, while "yes" matches none of the four constants and falls back to
		            // defaultValue.
		            value = value.Trim().ToLower();
    		        
		            if (ConfigurationReader.TrueString.Equals(value) || ConfigurationReader.TrueNoString.Equals(value))
		            {
			            return true;
		            }
    		        
		            if (ConfigurationReader.FalseString.Equals(value) || ConfigurationReader.FalseNoString.Equals(value))
		            {
			            return false;
		            }
    		        
		            return defaultValue;
	            } 
	            catch
	            {
		            return defaultValue;
	            }
	        }
	        else
	        {
		        if(key == null)
		        {
			        _error = "Supplied key was null!";
			        throw new ArgumentNullException(_error); 
		        }
		        else
		        {
			        _error = "Supplied key was blank!";
			        throw new ArgumentException(_error);
		        }
	        }
        }

        /// <summary>
        /// Returns the value of the first child whose key attribute equals the key exactly
        /// (case-sensitive) and throws if the section is empty, the key is absent or its value
        /// attribute is missing. An empty value attribute is returned as an empty string.
        /// </summary>
        private string GetConfiguration(string key,XmlNode appSettingsNode)
        {
	        string value = null;
	       
	        if(appSettingsNode.HasChildNodes)
	        {
		        XmlNodeList nodeList = appSettingsNode.ChildNodes;
		        
		        foreach (XmlNode node in nodeList)
		        {
			        // XML comments and text nodes have a null Attributes collection, so this check
			        // lets them sit inside appSettings without breaking the scan.
			        if (node.Attributes!=null && node.Attributes[ConfigurationReader.KeyString] != null && node.Attributes[ConfigurationReader.KeyString].Value == key)
			        {
				        if (node.Attributes[ConfigurationReader.ValueString]== null)
				        {
					        _error = "The value for key: "+ key +" is not defined";
					        throw new ArgumentNullException ("The value for key: "+ key +" is not defined");
				        }
				        
				        value=node.Attributes[ConfigurationReader.ValueString].Value;
				        break;
			        }
		        }
		        
		        // Still null here means no child carried the key, because a found key either set
		        // value or threw above.
		        if(value == null)
		        {
			        _error = "The key: "+ key +" is not defined";
			        throw new Exception("The key: "+ key +" is not defined"); 
		        }
		        
		        // Expansion runs on every resolved value, so a referenced key's own ${...}
		        // references are expanded through the same lookup.
		        value = HandleEmbeddedKeys(value,appSettingsNode);
	        } 
	        else
	        {
		        _error = "No settings defined within <appSettings> section";
		        throw new ApplicationException("No settings defined within <appSettings> section");
	        }
	        
	        return value;
        }
       
        public static string GetURLfromURI(Uri theUri)
        {
            return theUri.Scheme + Uri.SchemeDelimiter + theUri.Host + (theUri.Port != 80 ? ":" + theUri.Port : "");
        }

        /// <summary>
        /// Loads the whole file and returns its appSettings node, or null when the file has no
        /// configuration/appSettings path. A null result then fails in the private GetConfiguration
        /// when HasChildNodes is read.
        /// </summary>
        private XmlNode LoadConfigFile()
        {
	        try
	        {
		        XmlDocument xmlDoc = null;
                XmlNode appSettingsNode = null;
		        
		        if(!String.IsNullOrEmpty(ConfigFilePath))
		        {
			        if(File.Exists(_configFilePath))
			        {
				        try
				        {
					        xmlDoc = new XmlDocument();
					        // With no resolver, loading the document does not fetch external
					        // resources such as a referenced DTD.
					        xmlDoc.XmlResolver = null;
					        xmlDoc.Load(_configFilePath);
					        appSettingsNode = xmlDoc.SelectSingleNode("//configuration/appSettings");
				        }

				        catch(Exception ex)
				        {
					        _error = ex.Message + "-----" + ex.StackTrace + "-----" + ((ex.InnerException != null) ? ex.InnerException.Message : "");
					        throw new ApplicationException("Unable to load the configuration file, check inner exception for details",ex);
				        }
			        }
			        else
			        {
				        _error = "File: "+_configFilePath+" doesnot exist";
				        throw new FileNotFoundException("File: "+_configFilePath+" doesnot exist");
			        }
		        }
		        else
		        {
			        _error = "Property: ConfigFilePath cannot be emtpy";
			        throw new ArgumentException("Property: ConfigFilePath cannot be emtpy");
		        }
		        
		        return appSettingsNode;
	        }
	        catch(Exception ex)
	        {
		        // Every failure inside, including the FileNotFoundException and ArgumentException
		        // thrown above, reaches callers as a plain Exception with this prefix.
		        throw new Exception("Exception from configuration reader while loading config file : " + ex.Message);
	        }
        }

        public const string KeyString = "key";
        public const string ValueString = "value";
        
        public const string EmbeddedParameterPrefix = "${";
        public const string EmbeddedParameterSuffix = "}";
        
        public const string TrueString = "true";
        public const string TrueNoString = "1";
        
        public const string FalseString = "false";
        public const string FalseNoString = "0";

        /// <summary>
        /// Replaces each ${name} with that key's resolved value. For "a${x}b": startIndex=1 appends
        /// "a", middleIndex=4 is the "}", keyStartIndex=3 gives key "x", middleIndex moves to 5,
        /// x's value is appended, no further "${" is found, and "b" is appended.
        /// </summary>
        private string HandleEmbeddedKeys(string value, XmlNode appSettingsNode)
        {
	        if(value.Contains(EmbeddedParameterPrefix) && value.Contains(EmbeddedParameterSuffix))
	        {
		        StringBuilder newValue = new StringBuilder();
		        
		        int startIndex = 0;
		        int middleIndex = 0;
		        int keyStartIndex = 0;
		        
		        string key = null;
		        
		        do
		        {
			        startIndex = value.IndexOf(EmbeddedParameterPrefix,middleIndex);
			        newValue.Append(value.Substring(middleIndex,(startIndex - middleIndex)));
			        
			        middleIndex = value.IndexOf(EmbeddedParameterSuffix,startIndex); 
			        
			        keyStartIndex = startIndex + EmbeddedParameterPrefix.Length;
			        key = value.Substring(keyStartIndex,(middleIndex - keyStartIndex));
			        
			        // Prefix length minus one equals the one-character suffix length, so this
			        // moves middleIndex just past the closing brace.
			        middleIndex = middleIndex + (EmbeddedParameterPrefix.Length-1);
			        
			        newValue.Append(GetConfiguration(key,appSettingsNode));  
		        }while(value.IndexOf(EmbeddedParameterPrefix,middleIndex) != -1 && value.IndexOf(EmbeddedParameterSuffix,middleIndex) != -1);
		        
		        // Appends whatever follows the last resolved reference, which may be empty.
		        newValue.Append(value.Substring(middleIndex));
		        
		        value = newValue.ToString();
	        }
	        return value;
        }
    }

}
