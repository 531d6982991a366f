/*
 * Caches the appSettings values of the program's configuration in four dictionaries: plain ints,
 * plain strings, and encrypted ints and strings kept as ciphertext. Each getter reads a key from
 * configuration on its first call and serves later calls from memory. Setters change only these
 * caches, and SaveToDisk merges all four into the config file. Encrypted entries are decrypted
 * with Encrypter.SettingsPassword on every read. The constructor ends by reading and logging every
 * public property of the runtime type through reflection, so a property that fails to read stops
 * construction.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;

using com.mivenia.framework.common;
using com.mivenia.framework.common.logging;

namespace com.mivenia.FastForward
{
	public class ApplicationSettings
	{
		#region member vars
		private string _appName;
		/// <summary>
		/// Used for all first reads. GetValue throws when a key is absent or cannot be converted to
		/// the requested type.
		/// </summary>
		protected AppSettingsReader _appSettingsReader;
		private Dictionary<string, int> _intSettings;
		private Dictionary<string, string> _stringSettings;
		/// <summary>
		/// Holds the encrypted text, not the number. GetIntCrypted decrypts and parses it on each
		/// call.
		/// </summary>
		private Dictionary<string, string> _intSettingsCrypted;
		private Dictionary<string, string> _stringSettingsCrypted;
		#endregion member vars

		#region logging vars
		private static readonly ILog _logger = LogManager.GetLogger(typeof(ApplicationSettings));
		#endregion logging vars

		#region constructor
		public ApplicationSettings(string Appname)
		{
			using( LogManager.GetTracer(_logger))
			{
				_appSettingsReader = new AppSettingsReader();
				_appName = Appname;
				_intSettings = new Dictionary<string, int>();
				_stringSettings = new Dictionary<string, string>();
				_intSettingsCrypted = new Dictionary<string, string>();
				_stringSettingsCrypted = new Dictionary<string, string>();
				// Must run after the dictionaries and reader are created, because the property
				// getters it invokes go through the getters below.
				GetAllItems();
			}
		}
		#endregion constructor

		#region properties
		private string EncPass
		{
			get
			{
				using( LogManager.GetTracer(_logger))
				{
					return Encrypter.SettingsPassword;
				}
			}
		}
		#endregion properties

		#region getters
		public int GetInt(string key)
		{
			using( LogManager.GetTracer(_logger))
			{
				if (_intSettings.ContainsKey(key))
				{
					return _intSettings[key];
				}
				// A missing or non-integer key throws before anything is cached, so the next call
				// tries the configuration again.
				int value = (int)_appSettingsReader.GetValue(key, typeof(int));
				_intSettings[key] = value;
				return value;
			}
		}

		public int GetInt(string key, int defaultVal)
		{
			using( LogManager.GetTracer(_logger))
			{
				if (_intSettings.ContainsKey(key))
				{
					return _intSettings[key];
				}
				// The default is cached like a real value. A later GetInt(key) without a default
				// returns it, and SaveToDisk writes it to the file.
				int value = defaultVal;
				try
				{
					value = (int)_appSettingsReader.GetValue(key, typeof(int));
				}
				catch (Exception)
				{
				}
				_intSettings[key] = value;
				return value;
			}
		}

		public int GetIntCrypted(string key)
		{
			using( LogManager.GetTracer(_logger))
			{
				if (_intSettingsCrypted.ContainsKey(key))
				{
					string cached = _intSettingsCrypted[key];
					// Decryption runs on every call. int.Parse throws if the decrypted text is not
					// an integer.
					return int.Parse(Encrypter.DecryptString(cached, EncPass));
				}
				string crypted = (string)_appSettingsReader.GetValue(key, typeof(string));
				_intSettingsCrypted[key] = crypted;
				return int.Parse(Encrypter.DecryptString(crypted, EncPass));
			}
		}

		public string GetString(string key)
		{
			using( LogManager.GetTracer(_logger))
			{
				if (_stringSettings.ContainsKey(key))
				{
					return _stringSettings[key];
				}
				string value = (string)_appSettingsReader.GetValue(key, typeof(string));
				_stringSettings[key] = value;
				return value;
			}
		}

		public bool GetBool(string key)
		{
			using( LogManager.GetTracer(_logger))
			{
				// Shares _stringSettings with GetString, so the same key read as text and as bool
				// comes from one cached string.
				if (_stringSettings.ContainsKey(key))
				{
					return CvtBool(_stringSettings[key]);
				}
				string value = (string)_appSettingsReader.GetValue(key, typeof(string));
				_stringSettings[key] = value;
				return CvtBool(value);
			}
		}

		public string GetString(string key, string defaultVal)
		{
			using( LogManager.GetTracer(_logger))
			{
				if (_stringSettings.ContainsKey(key))
				{
					return _stringSettings[key];
				}
				string value = defaultVal;
				try
				{
					value = (string)_appSettingsReader.GetValue(key, typeof(string));
				}
				catch (Exception)
				{
				}
				_stringSettings[key] = value;
				return value;
			}
		}

		public string GetStringCrypted(string key)
		{
			using( LogManager.GetTracer(_logger))
			{
				if (_stringSettingsCrypted.ContainsKey(key))
				{
					string cached = _stringSettingsCrypted[key];
					return Encrypter.DecryptString(cached, EncPass);
				}
				string crypted = (string)_appSettingsReader.GetValue(key, typeof(string));
				_stringSettingsCrypted[key] = crypted;
				return Encrypter.DecryptString(crypted, EncPass);
			}
		}
		#endregion getters

		#region setters
		public void SetInt(string key, int n)
		{
			using( LogManager.GetTracer(_logger))
			{
				// Only the cache changes; the file is untouched until SaveToDisk.
				_intSettings[key] = n;
			}
		}

		public void SetIntCrypted(string key, int uncrytedInt)
		{
			using( LogManager.GetTracer(_logger))
			{
				string plain = uncrytedInt.ToString();
				// Encrypted at set time, so SaveToDisk writes the ciphertext and GetIntCrypted
				// decrypts it again.
				_intSettingsCrypted[key] = Encrypter.EncryptString(plain, EncPass);
			}
		}

		public void SetString(string key, string n)
		{
			using( LogManager.GetTracer(_logger))
			{
				_stringSettings[key] = n;
			}
		}

		public void SetBool(string key, bool b)
		{
			using( LogManager.GetTracer(_logger))
			{
				// Stored as "ja" or "nein", which CvtBool(string) reads back as true or false.
				_stringSettings[key] = CvtBool(b);
			}
		}

		public void SetStringCrypted(string key, string uncryptedString)
		{
			using( LogManager.GetTracer(_logger))
			{
				_stringSettingsCrypted[key] = Encrypter.EncryptString(uncryptedString, EncPass);
			}
		}
		/// <summary>
		/// Writes every setting read or changed so far back into the appSettings of the program's config file.
		/// </summary>
		/// <param name="nItems">number of settings written</param>
		public void SaveToDisk(out int nItems)
		{
			using( LogManager.GetTracer(_logger))
			{
				ExeConfigurationFileMap map = new ExeConfigurationFileMap();
				map.ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
				Configuration config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
				KeyValueConfigurationCollection settings = config.AppSettings.Settings;
				// Merge order is strings, then ints, then encrypted ints, then encrypted strings,
				// and a later cache overwrites a shared key. For example, SetString("Port","80")
				// followed by SetInt("Port",8080) saves "8080".
				Dictionary<string, string> values = new Dictionary<string, string>(_stringSettings);
				foreach (KeyValuePair<string, int> entry in _intSettings)
				{
					values[entry.Key] = entry.Value.ToString();
				}
				foreach (Dictionary<string, string> crypted in new Dictionary<string, string>[] { _intSettingsCrypted, _stringSettingsCrypted })
				{
					foreach (KeyValuePair<string, string> entry in crypted)
					{
						values[entry.Key] = entry.Value;
					}
				}
				foreach (KeyValuePair<string, string> entry in values)
				{
					// KeyValueConfigurationCollection.Add appends to an existing key's value
					// instead of replacing it, so the old entry is removed first.
					settings.Remove(entry.Key);
					settings.Add(entry.Key, entry.Value);
				}
				config.Save(ConfigurationSaveMode.Modified);
				// Drops the cached section so later reads through ConfigurationManager see the
				// values just saved.
				ConfigurationManager.RefreshSection("appSettings");
				// Counts distinct keys after the merge, not the sum of the four cache sizes.
				nItems = values.Count;
				_logger.Info(nItems + " Einstellungen in " + config.FilePath + " gespeichert");
			}
		}
		#endregion setters

		#region helper functions
		private bool CvtBool(string val)
		{
			// Null, empty and any text not listed below give false, so "no" and "0" are false.
			// ToLower makes the match case-insensitive, so "TRUE" is true.
			if (val != null && val.Length > 0)
			{
				string lower = val.ToLower();
				if (lower.Equals("ja")
				    || lower.Equals("yes")
				    || lower.Equals("true")
				    || lower.Equals("wahr")
				    || lower.Equals("1")
				    || lower.Equals("checked"))
				{
					return true;
				}
			}
			return false;
		}

		private string CvtBool(bool val)
		{
			if (val)
			{
				return "ja";
			}
			return "nein";
		}

		/// <summary>
		/// reads every public property once and logs it; encrypted settings are logged without their value
		/// </summary>
		/// <returns>the number of properties read</returns>
		private int GetAllItems()
		{
			using( LogManager.GetTracer(_logger))
			{
				int count = 0;
				Type type = GetType();
				foreach (PropertyInfo prop in type.GetProperties())
				{
					try
					{
						MethodInfo infoGet = prop.GetGetMethod();
						object ovalue = infoGet.Invoke(this, null);
						// Checked after the getter ran, so a property whose getter called a
						// crypted getter has already filled that cache and its value is masked.
						// This works only when the property name equals the setting key.
						if (_stringSettingsCrypted.ContainsKey(prop.Name) || _intSettingsCrypted.ContainsKey(prop.Name))
						{
							_logger.Info("Parameter: " + prop.Name + " = <verschluesselt>");
						}
						else
						{
							_logger.Info(string.Concat(new object[] {
								"Parameter: ",
								prop.Name,
								" hat den Wert: [",
								ovalue,
								"]"
							}));
						}
						count++;
					}
					catch (Exception ex)
					{
						// Invoke wraps getter exceptions in TargetInvocationException, so the
						// inner message is the real cause. The first failing property ends the
						// loop.
						string cause = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
						throw new Exception("Die Einstellungen der Anwendung konnten nicht gelesen werden. Bitte pruefen Sie die Konfigurationsdatei der Anwendung, ob jede Einstellung vorhanden und gueltig ist: " + cause);
					}
				}
				return count;
			}
		}
		#endregion helper functions
	}
}
