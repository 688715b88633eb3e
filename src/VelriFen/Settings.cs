/*
 * Keeps per-mixer settings for two plug-in slots in a static dictionary keyed by mixer name, and
 * moves them to and from a Profile. Save writes one numbered section per stored setting, turning
 * parameters into strings with BassVst and chunks into Base64. Load clears the dictionary and
 * rebuilds it from every section, undoing those steps. MyProxy separately turns a proxy setting
 * string into an IWebProxy.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Un4seen.Bass.AddOn.Vst;

namespace VelriFen;

	/// <summary>
	/// Two identical groups of fields, one per plug-in slot, hold the file, the selected program
	/// (-1 when none), current parameters, per-program parameter arrays keyed by program index,
	/// program names and an optional raw chunk.
	/// </summary>
	public class MixerSetting
	{
		public string _dsp1File;
		public int _dsp1Program;
		public List<float> _dsp1Params;
		public Dictionary<int, float[]> _dsp1ProgramParams;
		public List<string> _dsp1ProgramNames;
		public byte[] _dsp1ParamChunk;

		public string _dsp2File;
		public int _dsp2Program;
		public List<float> _dsp2Params;
		public Dictionary<int, float[]> _dsp2ProgramParams;
		public List<string> _dsp2ProgramNames;
		public byte[] _dsp2ParamChunk;

		public MixerSetting()
		{
			this._dsp1File = string.Empty;
			this._dsp1Program = -1;
			this._dsp1Params = new List<float>();
			this._dsp1ProgramParams= new Dictionary<int, float[]> ();
			this._dsp1ProgramNames = new List<string>();
			this._dsp2File = string.Empty;
			this._dsp2Program = -1;
			this._dsp2Params = new List<float>();
			this._dsp2ProgramParams= new Dictionary<int, float[]>();
			this._dsp2ProgramNames = new List<string>();
		}
	}

	public class MixerSettings
	{
		private static Dictionary<string, MixerSetting> _mixerSettings ;
		
		static MixerSettings ()
        	{
          		_mixerSettings =new System.Collections.Generic.Dictionary<string, MixerSetting>();
       		}

		/// <summary>
		/// A missing name gets a fresh default setting that is stored and returned, so later calls
		/// see the same instance. A null name throws on both lookup and store, and then an unstored
		/// default is returned.
		/// </summary>
		public static MixerSetting GetSetting(string mixerName)
		{
			try
			{
				return _mixerSettings[mixerName];
			}
			catch
			{
				MixerSetting m=new MixerSetting();
				try
				{
					_mixerSettings[mixerName] = m;
				}
				catch
				{}
				return m;
			}
		}

		public static void SetSetting(string mixerName, MixerSetting setting)
		{
			try
			{
				_mixerSettings[mixerName] = setting;
			}
			catch
			{}
		}

		public static void CleanUp(List<string> mixerNames)
		{
			// Keys are gathered first because removing from the dictionary while enumerating its
			// Keys would throw.
			List<string> tempKeys = new List<string>(); 
			foreach(string key in _mixerSettings.Keys)
			{
				if (!mixerNames.Contains(key))
				{
					tempKeys.Add(key);
				}
			}
			
			foreach(string key in tempKeys)
			{
				_mixerSettings.Remove(key);
			}
		}

		public static void Save(Profile mixerConfig)
		{
			mixerConfig.BeginSave();
            // Sections are numbered from one and count only non-null settings, so three entries
            // whose second is null give Mixer1 and Mixer2.
            int count = 0;
			foreach(string mixerName in _mixerSettings.Keys)
			{
				MixerSetting setting=_mixerSettings[mixerName];
				if (setting!=null)
				{
                    count++;
                    string sectionName = "Mixer" + count.ToString();
					// An exception anywhere in a section stops writing its remaining keys, but the
					// count has already advanced, so the next setting still gets a new number.
					try
					{
						mixerConfig.SetValue(sectionName, "MixerName", mixerName);
						mixerConfig.SetValue(sectionName, "Dsp1File", ld.AppCore.GetStartupRelativePath(setting._dsp1File));
						mixerConfig.SetValue(sectionName, "Dsp1ProgramNr", setting._dsp1Program);
						mixerConfig.SetValue(sectionName, "Dsp1ParamsCount", setting._dsp1Params.Count);
						mixerConfig.SetValue(sectionName, "Dsp1ParamString", BassVst.ParamsToString(setting._dsp1Params?.ToArray()));
						mixerConfig.SetValue(sectionName, "Dsp1ProgramCount", setting._dsp1ProgramNames.Count);

						// Each program writes its name, then its parameter string under the same
						// index; with no entry in _dsp1ProgramParams the lookup throws after the
						// name was written, so only the parameter key is left out.
						for (int i=0;i < setting._dsp1ProgramNames.Count;i++)
						{
							try 
							{
								mixerConfig.SetValue(sectionName, "Dsp1Prog"+i.ToString(), setting._dsp1ProgramNames[i]);
								mixerConfig.SetValue(sectionName, "Dsp1ProgParams"+i.ToString(), BassVst.ParamsToString(setting._dsp1ProgramParams[i]));
							}
							catch
							{}
						}

					    if (setting._dsp1ParamChunk!=null && setting._dsp1ParamChunk.Length > 0)
                        {
							mixerConfig.SetValue(sectionName, "Dsp1ParamChunk", Convert.ToBase64String(setting._dsp1ParamChunk));
                        }
                        else
                        {
							mixerConfig.SetValue(sectionName, "Dsp1ParamChunk", null);
                        }
							
						
						mixerConfig.SetValue(sectionName, "Dsp2File", ld.AppCore.GetStartupRelativePath(setting._dsp2File));
						mixerConfig.SetValue(sectionName, "Dsp2ProgramNr", setting._dsp2Program);
						mixerConfig.SetValue(sectionName, "Dsp2ParamsCount", setting._dsp2Params.Count);
						mixerConfig.SetValue(sectionName, "Dsp2ParamString", BassVst.ParamsToString(setting._dsp2Params?.ToArray()));
						mixerConfig.SetValue(sectionName, "Dsp2ProgramCount", setting._dsp2ProgramNames.Count);

						for (int i=0;i < setting._dsp2ProgramNames.Count;i++)
						{
							try 
							{
								mixerConfig.SetValue(sectionName, "Dsp2Prog"+i.ToString(), setting._dsp2ProgramNames[i]);
								mixerConfig.SetValue(sectionName, "Dsp2ProgParams"+i.ToString(), BassVst.ParamsToString(setting._dsp2ProgramParams[i]));
							}
							catch
							{}
						}

						if (setting._dsp2ParamChunk!=null && setting._dsp2ParamChunk.Length > 0)
						{
							mixerConfig.SetValue(sectionName, "Dsp2ParamChunk", Convert.ToBase64String(setting._dsp2ParamChunk));
						}
						else
						{
							mixerConfig.SetValue(sectionName, "Dsp2ParamChunk", null);
						}
					}
					catch
					{}
				}
			}
			mixerConfig.EndSave();
		}

		public static void Load(Profile mixerConfig)
		{
			// Load replaces rather than merges, and a later section with the same MixerName
			// overwrites an earlier one through SetSetting.
			_mixerSettings.Clear();

			// Every section is read as a mixer section; one without MixerName is stored under the
			// empty string.
			foreach (string sectionName in mixerConfig.GetSectionNames())
			{
				try
				{
					MixerSetting setting=new MixerSetting();
					string mixerName=mixerConfig.GetValue(sectionName, "MixerName", string.Empty);
                    setting._dsp1File = ld.AppCore.GetFullPath(mixerConfig.GetValue(sectionName, "Dsp1File", string.Empty));
					setting._dsp1Program=mixerConfig.GetValue(sectionName, "Dsp1ProgramNr", -1);
					setting._dsp1Params.Clear();
					int dsp1ParamsCount=mixerConfig.GetValue(sectionName, "Dsp1ParamsCount", 0);
					// A non-empty Dsp1ParamString is used as is; otherwise separate keys
					// Dsp1Param0 to Dsp1Param(count-1) are read, each defaulting to 0, so a
					// Dsp1ParamsCount of 3 reads three keys.
					var sval=mixerConfig.GetValue(sectionName, "Dsp1ParamString", string.Empty);
					if (!string.IsNullOrEmpty(sval))
					{
						setting._dsp1Params.AddRange(BassVst.StringToParams(sval));
					}
					else
					{
						for (int i=0;i < dsp1ParamsCount; i++)
						{
							setting._dsp1Params.Add(mixerConfig.GetValue(sectionName, "Dsp1Param"+i.ToString(), 0f));
						}
					}
					setting._dsp1ProgramParams.Clear();
					setting._dsp1ProgramNames.Clear();

                    var dsp1ProgramCount = mixerConfig.GetValue(sectionName, "Dsp1ProgramCount", 0);
                    for (int i = 0; i < dsp1ProgramCount; i++)
                    {
                        string sName = mixerConfig.GetValue(sectionName, "Dsp1Prog" + i.ToString(), string.Empty);
                        setting._dsp1ProgramNames.Add(sName);
                        var sValue = mixerConfig.GetValue(sectionName, "Dsp1ProgParams" + i.ToString(), string.Empty);
                        // Empty parameter strings add no dictionary entry, but the name is still
                        // added, so names and parameter entries can differ in count.
                        if (!string.IsNullOrEmpty(sValue))
                            setting._dsp1ProgramParams.Add(i, BassVst.StringToParams(sValue));
                    }

                    string sTempParamChunk = mixerConfig.GetValue(sectionName, "Dsp1ParamChunk", string.Empty);
					if (!string.IsNullOrEmpty(sTempParamChunk))
					{
                        // Invalid Base64 throws FormatException, which drops the whole section in
                        // the outer catch.
                        setting._dsp1ParamChunk = Convert.FromBase64String(sTempParamChunk);
					}
					else
					{
                        setting._dsp1ParamChunk = null;
					}
					
					// The second slot repeats the first slot's reading with Dsp2 keys.
					setting._dsp2File = ld.AppCore.GetFullPath(mixerConfig.GetValue(sectionName, "Dsp2File", string.Empty));
					setting._dsp2Program=mixerConfig.GetValue(sectionName, "Dsp2ProgramNr", -1);
					setting._dsp2Params.Clear();
					int dsp2ParamsCount=mixerConfig.GetValue(sectionName, "Dsp2ParamsCount", 0);
					sval=mixerConfig.GetValue(sectionName, "Dsp2ParamString", string.Empty);
					if (!string.IsNullOrEmpty(sval))
					{
						setting._dsp2Params.AddRange(BassVst.StringToParams(sval));
					}
					else
					{
						for (int i=0;i < dsp2ParamsCount; i++)
						{
							setting._dsp2Params.Add(mixerConfig.GetValue(sectionName, "Dsp2Param"+i.ToString(), 0f));
						}
					}
					setting._dsp2ProgramParams.Clear();
                    setting._dsp2ProgramNames.Clear();

                    var dsp2ProgramCount = mixerConfig.GetValue(sectionName, "Dsp2ProgramCount", 0);
                    for (int i = 0; i < dsp2ProgramCount; i++)
                    {
                        string sName = mixerConfig.GetValue(sectionName, "Dsp2Prog" + i.ToString(), string.Empty);
                        setting._dsp2ProgramNames.Add(sName);
                        var sValue = mixerConfig.GetValue(sectionName, "Dsp2ProgParams" + i.ToString(), string.Empty);
                        if (!string.IsNullOrEmpty(sValue))
                            setting._dsp2ProgramParams.Add(i, BassVst.StringToParams(sValue));
                    }

                    sTempParamChunk = mixerConfig.GetValue(sectionName, "Dsp2ParamChunk", string.Empty);
					if (!string.IsNullOrEmpty(sTempParamChunk))
					{
                        setting._dsp2ParamChunk = Convert.FromBase64String(sTempParamChunk);
					}
					else
					{
                        setting._dsp2ParamChunk = null;
					}
					SetSetting(mixerName, setting);
				}
				catch
				{
				}
			}
		}
	}

	/// <summary>
	/// An empty setting means the system default proxy, and the NoProxy resource text means a
	/// WebProxy with no address. Text containing '@' is read as credentials@address, and any other
	/// text is taken as a proxy address. Any failure falls back to the default proxy.
	/// </summary>
	public class MyProxy
	{
		private IWebProxy _proxy;

		public MyProxy(string proxySetting)
		{
			if (string.IsNullOrEmpty(proxySetting))
			{
				_proxy= WebRequest.DefaultWebProxy;
			}
			else
			{
				if (proxySetting.Equals(VelriFen.Properties.Resources.NoProxy))
				{
					_proxy= new WebProxy();
				}
				else
				{
					try
					{
						if (proxySetting.Contains("@"))
						{
							// For "user:pa:ss@host:8080" the address is "host:8080", used with
							// bypass for local addresses, and the credentials split at the first
							// colon only into "user" and "pa:ss"; text after a second '@' is
							// ignored.
							string[] split = proxySetting.Split('@');
							if (split!=null)
							{
								if (split.Length>1 && !string.IsNullOrEmpty(split[1].Trim()))
								{
									_proxy=new WebProxy(split[1].Trim(), true);
								}
								else
								{
									// With no address after '@' the default proxy is kept, and the
									// credentials below are then set on it.
									_proxy= WebRequest.DefaultWebProxy;
								}
								
								string[] credentials=split[0].Split(new[] { ':' }, 2);
								// A blank user part, or one without a colon, uses
								// CredentialCache.DefaultCredentials.
								if (string.IsNullOrEmpty(split[0].Trim()) ||credentials==null ||credentials.Length<2)
								{
									_proxy.Credentials=CredentialCache.DefaultCredentials;
								}
								else
								{
									_proxy.Credentials=new NetworkCredential(credentials[0].Trim(), credentials[1].Trim());
								}
							}
						}
						else
						{
							_proxy=new WebProxy(proxySetting);
						}
					}
					catch
					{
						_proxy= WebRequest.DefaultWebProxy;
					}
				}
			}
	    }

		public IWebProxy TheProxy
		{
			get
			{
				return _proxy;
			}
		}

	}
