/*
 * Loads playlist files of four formats into this library: extended M3U, PLS, SMIL-style XML and
 * ASX-style markup. Each parser follows the same pattern. It returns false if the file is missing,
 * then clears the tracks, history (when ClearSongHistoryAtReload is set) and the three duration
 * totals. It then reads the file, resolves each location against the playlist's own drive and
 * folder, and adds entries through AddEntry while adding to _sumduration and _effduration. When a
 * nested playlist is found and the matching recursive-load setting is on, its tracks are loaded
 * and added in place of the entry. At the end the access and refresh times and the average track
 * duration are set, and any exception makes the parser return false.
 */
using System;
using System.Management;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Text;
using System.Collections.Concurrent;
using System.Collections.Generic;
using VelriFen.UI;

namespace VelriFen
{
	/// <summary>
	/// Represents a playlist as a file.
	/// </summary>
	public sealed partial class MediaLibraryFile : MediaLibrary
	{
		/// <summary>
		/// Reads a .M3U Extended file and fills the array of media entries.
		/// </summary>
		private bool ParseEntries_M3Ufile(bool a_utf8encoded)
		{
			// An info line carries this prefix. Its remaining text is held in inftag until the
			// next location line, which uses it and then clears it.
			const string C_EXTINF_RECORD = "#EXTINF:";
			// Stays true unless the file is missing or an exception escapes the read loop.
			bool retval = true;

			FileInfo checkfileinfo = new FileInfo(Filename);
			if (checkfileinfo.Exists)
			{
				string inftag = String.Empty;
				// Reset before parsing so a reload starts from zero rather than adding to the
				// previous totals.
				if (ClearSongHistoryAtReload)
					ClearSongHistory();
				ClearTracks();
				_avgtrackduration = TimeSpan.Zero;
				_sumduration = TimeSpan.Zero;
				_effduration = TimeSpan.Zero;
				StreamReader infile = null;
				try
				{
					// For a playlist at C:\Music\list.m3u this gives rootdirectory "C:\Music" and
					// rootdrive "C:". Both are passed to LocationToFilePath so that relative and
					// drive-rooted entries can be resolved.
					string rootdirectory = checkfileinfo.DirectoryName.TrimEnd(new char[] { '\\' });
					string rootdrive = checkfileinfo.Directory.Root.ToString().TrimEnd(new char[] { '\\' });
					// The flag selects UTF-8 or code page 1252. The true argument lets a byte
					// order mark in the file take precedence over either choice.
					if (a_utf8encoded == true)
					{
						infile = new StreamReader(Filename, Encoding.UTF8, true);
					}
					else
					{
						infile = new StreamReader(Filename, Encoding.GetEncoding(1252), true);
					}
					string row = null;
					int trackrow = 0;
					// Each trimmed, non-empty line is one of three kinds: an info line, a fixed
					// marker line that is skipped, or a track location. Empty lines are ignored.
					while ((row = infile.ReadLine()) != null)
					{
						row = row.Trim();
						if (row.Length > 0)
						{
							if (row.StartsWith(C_EXTINF_RECORD))
							{
								// If two info lines come before one location, the later one wins.
								inftag = row.Remove(0, C_EXTINF_RECORD.Length);
							}
							else if (row.StartsWith(SI.dF.GXz(0x08024)))
							{
								// Skip metafile container info block
								continue;
							}
							else
							{
								trackrow++;
								// A location with no preceding info line still gets info text,
								// built from a fixed prefix and the file name, so the split below
								// can produce a name.
								if (inftag == String.Empty)
								{
									inftag = SI.dF.GXz(0x0802A) + PlayerHelper.GetFileNameWithoutExtension(row);
								}
								// The location is resolved before the name fallback in the finally
								// block, so a default name comes from the resolved path.
								row = PlayerHelper.LocationToFilePath(rootdrive, rootdirectory, row);
								// The text before the separator is read as seconds and the text
								// after it as the title. With no separator, neither is read, and
								// the duration stays unknown.
								int inftag_doublepoint = inftag.IndexOf(SI.dF.GXz(0x08034));
								// Minus one marks an unknown duration. It is kept if there is no
								// separator or the number fails to parse.
								double tempseconds = -1;
								string medianame = String.Empty;
								try
								{
									// If the separator is the last character, the name stays empty
									// and falls back to the file name below.
									if ((inftag_doublepoint >= 0) && ((inftag_doublepoint + 1) < inftag.Length))
									{
										medianame = inftag.Substring(inftag_doublepoint + 1).Trim();
									}
									if (inftag_doublepoint >= 0)
									{
										// The invariant culture is used, so a dot decimal point
										// parses the same on every locale. Any parse failure lands
										// in the catch block and resets the value to minus one.
										tempseconds = Double.Parse(inftag.Substring(0, inftag_doublepoint).Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
									}
								}
								catch { tempseconds = -1; }
								finally { if (medianame == String.Empty) { medianame = PlayerHelper.GetFileNameWithoutExtension(row); } }
								MediaEntry med = new MediaEntry(row, medianame, PlayerHelper.Duration2TimeSpan(tempseconds));
								// For a nested playlist, its tracks replace the entry itself. The
								// nested library is told never to use synced PFP and takes this
								// library's NeverReadTAGs. If its Load returns false, nothing is
								// added for this line.
								if (med.IsEmbeddedPlaylist == true && ld.AppCore.Config.PLS_M3ULoadRecursive == true)
								{
									using (MediaLibrary libembedded = MediaLibrary.Create(med.Filename))
									{
										libembedded.NeverUseSyncedPFP = true;
										libembedded.NeverReadTAGs = NeverReadTAGs;
										if (libembedded.Load(null))
										{
											for (int i = 0; i < libembedded.TrackCount; i++)
											{
												med = libembedded.GetTrack(i);
												if (med != null)
												{
													// The default type is applied only when it is
													// non-negative and the entry has no type of its own.
													if (DefaultMediaEntryType >= 0 && med.EntryType == MediaEntryType.MET_UNDEFINED)
														med.EntryType = DefaultMediaEntryType;
													AddEntry(med);
													// Totals grow with each added entry:
													// EffectiveDuration goes into _sumduration and
													// EffectivePlaytime into _effduration.
													_sumduration += med.EffectiveDuration;
													_effduration += med.EffectivePlaytime;
												}
											}
										}
									}
								}
								else
								{
									try
									{
										// With the Mac-style option on, a local audio path that is
										// not found is retried in Unicode-normalized form
										// (String.Normalize uses form C). The entry is rebuilt
										// only if that normalized path exists. Otherwise, or on
										// any exception, the original entry is added unchanged.
										if ((med.IsAudioFile == true) && (med.IsURL == false) && (ld.AppCore.Config.PLS_M3UUseMacStyle == true))
										{
											if (File.Exists(row) == false)
											{
												string fixedpath = row.Normalize();
												if (File.Exists(fixedpath))
												{
													med = new MediaEntry(fixedpath, medianame.Normalize(), PlayerHelper.Duration2TimeSpan(tempseconds));
												}
											}
										}
									}
									catch { }
									if (DefaultMediaEntryType >= 0 && med.EntryType == MediaEntryType.MET_UNDEFINED)
										med.EntryType = DefaultMediaEntryType;
									AddEntry(med);
									_sumduration += med.EffectiveDuration;
									_effduration += med.EffectivePlaytime;
								}
								// Cleared so the next location cannot reuse this track's title and
								// duration.
								inftag = String.Empty;
							}
						}
					}
					infile.Close();

					_dtLastAccess = DateTime.Now;
					_dtLastRefresh = _dtLastAccess;
					if (TrackCount > 0)
					{
						// The average is the total divided by the track count. For example, three
						// tracks totalling 600 seconds give 200 seconds. An empty list keeps zero.
						_avgtrackduration = TimeSpan.FromMilliseconds(_sumduration.TotalMilliseconds / TrackCount);
					}


				}
				catch
				{
					// Entries added before the failure stay in the list, and the average stays
					// zero.
					retval = false;
					if (infile != null) infile.Close();
				}
			}
			else retval = false;
			return retval;
		}


		/// <summary>
		/// Reads a .PLS file and fills the array of media entries.
		/// </summary>
		private bool ParseEntries_PLSfile(bool a_utf8encoded)
		{
			// A key name is followed by an index. Removing the key's length (4, 5 or 6 characters)
			// leaves that index, so "Title3" gives "3".
			const string C_ENTRY_IDENTIFIER = "File";
			const string C_MEDIANAME_IDENTIFIER = "Title";
			const string C_SECONDS_IDENTIFIER = "Length";
			bool retval = true;
			FileInfo checkfileinfo = new FileInfo(Filename);
			if (checkfileinfo.Exists)
			{
				String[] temp;
				string med = String.Empty;
				string medname = String.Empty;
				string medseconds = String.Empty;
				string tag = String.Empty;
				// Holds the index of the group being collected. A change of index marks the end of
				// the previous track.
				string infchkduplicate = SI.dF.GXz(0x02FBA);
				if (ClearSongHistoryAtReload)
					ClearSongHistory();
				ClearTracks();
				_avgtrackduration = TimeSpan.Zero;
				_sumduration = TimeSpan.Zero;
				_effduration = TimeSpan.Zero;
				StreamReader infile = null;
				try
				{
					string rootdirectory = checkfileinfo.DirectoryName.TrimEnd(new char[] { '\\' });
					string rootdrive = checkfileinfo.Directory.Root.ToString().TrimEnd(new char[] { '\\' });
					if (a_utf8encoded == true)
					{
						infile = new StreamReader(Filename, Encoding.UTF8, true);
					}
					else
					{
						infile = new StreamReader(Filename, Encoding.GetEncoding(1252), true);
					}
					// The first line must equal a fixed header, otherwise the method returns false
					// after closing the file.
					string infchk = infile.ReadLine().Trim();
					if (infchk.Equals(SI.dF.GXz(0x0803A)))
					{
						int playcount = 0;
						// At the end of the file an empty File key is read once while a track is
						// still collected, so the last track is written like the others.
						while ((infchk = infile.ReadLine() ?? (med != String.Empty ? C_ENTRY_IDENTIFIER + "=" : null)) != null)
						{
							infchk.Trim();
							if (infchk.Length > 0)
							{
								// Only lines with exactly one '=' are used, so a value that itself
								// contains '=' is dropped.
								temp = infchk.Split(new char[] { '=' });
								if (temp != null && temp.Length == 2)
								{
									temp[0] = temp[0].Trim();
									temp[1] = temp[1].Trim();
									// Keys other than the three known ones give an empty index.
									// That still differs from a numbered index, so such a line
									// also closes the track being collected.
									if (temp[0].StartsWith(C_ENTRY_IDENTIFIER))
										tag = temp[0].Substring(4);
									else if (temp[0].StartsWith(C_MEDIANAME_IDENTIFIER))
										tag = temp[0].Substring(5);
									else if (temp[0].StartsWith(C_SECONDS_IDENTIFIER))
										tag = temp[0].Substring(6);
									else
										tag = String.Empty;
									// Keys sharing an index must appear together. When the index
									// changes, the collected track is written before the new key's
									// value is stored.
									if (tag.Equals(infchkduplicate) == false)
									{
										if (med != String.Empty)
										{
											playcount++;
											int intmedseconds = -1;
											try
											{
												if (medname == String.Empty) { medname = PlayerHelper.GetFileNameWithoutExtension(med); }
												// Length must be a whole number. For example,
												// "245.5" fails, which sets the duration to minus
												// one and also replaces the title with the raw
												// location.
												if (medseconds != String.Empty) intmedseconds = int.Parse(medseconds);
											}
											catch
											{
												intmedseconds = -1;
												medname = med;
											}
											// The location is resolved after naming, so a default
											// title comes from the location as written in the
											// file.
											med = PlayerHelper.LocationToFilePath(rootdrive, rootdirectory, med);
											MediaEntry entry = new MediaEntry(med, medname, PlayerHelper.Duration2TimeSpan(intmedseconds));
											if (entry.IsEmbeddedPlaylist == true && ld.AppCore.Config.PLS_PLSLoadRecursive == true)
											{
												using (MediaLibrary libembedded = MediaLibrary.Create(entry.Filename))
												{
													libembedded.NeverUseSyncedPFP = true;
													libembedded.NeverReadTAGs = NeverReadTAGs;
													if (libembedded.Load(null))
													{
														for (int i = 0; i < libembedded.TrackCount; i++)
														{
															entry = libembedded.GetTrack(i);
															if (entry != null)
															{
																if (DefaultMediaEntryType >= 0 && entry.EntryType == MediaEntryType.MET_UNDEFINED)
																	entry.EntryType = DefaultMediaEntryType;
																AddEntry(entry);
																_sumduration += entry.EffectiveDuration;
																_effduration += entry.EffectivePlaytime;
															}
														}
													}
												}
											}
											else
											{
												if (DefaultMediaEntryType >= 0 && entry.EntryType == MediaEntryType.MET_UNDEFINED)
													entry.EntryType = DefaultMediaEntryType;
												AddEntry(entry);
												_sumduration += entry.EffectiveDuration;
												_effduration += entry.EffectivePlaytime;
											}
											// Cleared so the next group starts with no values left
											// over.
											med = String.Empty;
											medname = String.Empty;
											medseconds = String.Empty;
										}
										infchkduplicate = tag;
									}
									// Stored only after any flush, so the value belongs to the new
									// group and not the one just written.
									if (temp[0].StartsWith(C_ENTRY_IDENTIFIER))
										med = temp[1];
									else if (temp[0].StartsWith(C_MEDIANAME_IDENTIFIER))
										medname = temp[1];
									else if (temp[0].StartsWith(C_SECONDS_IDENTIFIER))
										medseconds = temp[1];
								}
							}
						}
					}
					else retval = false;
					// A header mismatch also reaches this point, so the timestamps are set even
					// though the method returns false.
					infile.Close();

					_dtLastAccess = DateTime.Now;
					_dtLastRefresh = _dtLastAccess;
					if (TrackCount > 0)
					{
						_avgtrackduration = TimeSpan.FromMilliseconds(_sumduration.TotalMilliseconds / TrackCount);
					}

				}
				catch
				{
					retval = false;
					if (infile != null) infile.Close();
				}
			}
			else retval = false;
			return retval;
		}

		/// <summary>
		/// Reads an XML playlist. The playlist name comes from a title element, and each audio
		/// element (or one with a second fixed name) becomes one entry built from its attributes.
		/// </summary>
		private bool ParseEntries_SMILfile()
		{
			const string C_ELEM_AUDIO = "audio";
			const string C_AUDIO_SRC = "src";
			const string C_AUDIO_TITLE = "title";
			const string C_AUDIO_DUR = "dur";
			const string C_AUDIO_AUTHOR = "author";

			bool retval = true;
			FileInfo checkfileinfo = new FileInfo(Filename);
			if (checkfileinfo.Exists)
			{
				if (ClearSongHistoryAtReload)
					ClearSongHistory();
				ClearTracks();
				_avgtrackduration = TimeSpan.Zero;
				_sumduration = TimeSpan.Zero;
				_effduration = TimeSpan.Zero;
				string rootdirectory = checkfileinfo.DirectoryName.TrimEnd(new char[] { '\\' });
				string rootdrive = checkfileinfo.Directory.Root.ToString().TrimEnd(new char[] { '\\' });
				string currname = String.Empty;
				string currsrc = String.Empty;
				string currtitle = String.Empty;
				string currauthor = String.Empty;
				string currmax = String.Empty;
				try
				{
					XmlReaderSettings stSettings = new XmlReaderSettings();
					stSettings.IgnoreComments = true;
					stSettings.IgnoreProcessingInstructions = true;
					stSettings.IgnoreWhitespace = true;
					// Turning off character checking lets files with characters that are invalid
					// in XML be read instead of failing.
					stSettings.CheckCharacters = false;
					using (XmlReader docReader = XmlReader.Create(Filename, stSettings))
					{
						try
						{
							// If the fixed starting element is never found, the method returns
							// false and no tracks are added.
							if (docReader.ReadToFollowing(SI.dF.GXz(0x0807C)))
							{
								// Looks for a title before the next fixed element is reached. Its
								// content becomes the playlist name. The loop stops at that
								// element, at the title, or at the end of input.
								while (true)
								{
									if (docReader.IsStartElement(C_AUDIO_TITLE))
									{
										_name = docReader.ReadElementContentAsString();
										break;
									}
									else if (docReader.IsStartElement(SI.dF.GXz(0x08088)))
										break;
									else if (!docReader.Read())
										break;
								}
								// The reader must reach the first fixed element, either by already
								// being on it or by finding it later, and then the second fixed
								// element after it. Otherwise the method returns false.
								bool entrypoint = (docReader.IsStartElement(SI.dF.GXz(0x08088)) && docReader.ReadToFollowing(SI.dF.GXz(0x08094)))
									|| (docReader.ReadToFollowing(SI.dF.GXz(0x08088)) && docReader.ReadToFollowing(SI.dF.GXz(0x08094)));
								if (entrypoint)
								{
									// Reads node by node. Only start elements with one of the two
									// accepted names create entries, and all other nodes are
									// passed over.
									while (!docReader.EOF)
									{
										docReader.Read();
										if (docReader.IsStartElement())
										{
											if (docReader.Name == C_ELEM_AUDIO || docReader.Name == SI.dF.GXz(0x02BCC))
											{
												currsrc = docReader.GetAttribute(C_AUDIO_SRC);
												currmax = docReader.GetAttribute(C_AUDIO_DUR);
												currtitle = docReader.GetAttribute(C_AUDIO_TITLE);
												currauthor = docReader.GetAttribute(C_AUDIO_AUTHOR);

												currname = PlayerHelper.LocationToFilePath(rootdrive, rootdirectory, currsrc);
												// An element whose source resolves to an empty path
												// is skipped.
												if (currname != String.Empty)
												{
													if (String.IsNullOrEmpty(currtitle))
													{
														currtitle = PlayerHelper.GetFileNameWithoutExtension(currname);
													}
													// Minus one seconds marks an unknown duration. It is
													// kept when the attribute is missing or fails to
													// parse.
													TimeSpan currseconds = TimeSpan.FromSeconds(-1);
													if (!String.IsNullOrEmpty(currmax))
													{
														try
														{
															// A value with a colon is parsed as a clock time; with
															// one colon only, as minutes and seconds.
															// Otherwise a unit suffix is removed and the number
															// is scaled: two characters, then three, then three,
															// else a trailing "s", if any, and the number is taken
															// as seconds. For example, "245.5s" and "245.5" give
															// 245.5 seconds.
															if (currmax.IndexOf(':') > 0)
															{
																// "3:45" has one colon, becomes "0:3:45", and parses
																// as 3 minutes 45 seconds. "1:02:03" is parsed as it
																// stands.
																currseconds = TimeSpan.Parse(currmax.IndexOf(':') == currmax.LastIndexOf(':') ? "0:" + currmax : currmax);
															}
															else
															{
																if (currmax.EndsWith(SI.dF.GXz(0x080D0))) currseconds = TimeSpan.FromMilliseconds(Double.Parse(currmax.Substring(0, currmax.Length - 2), System.Globalization.CultureInfo.InvariantCulture));
																else if (currmax.EndsWith(SI.dF.GXz(0x080D8))) currseconds = TimeSpan.FromMinutes(Double.Parse(currmax.Substring(0, currmax.Length - 3), System.Globalization.CultureInfo.InvariantCulture));
																else if (currmax.EndsWith(SI.dF.GXz(0x080E2))) currseconds = TimeSpan.FromHours(Double.Parse(currmax.Substring(0, currmax.Length - 3), System.Globalization.CultureInfo.InvariantCulture));
																else currseconds = TimeSpan.FromSeconds(Double.Parse(currmax.TrimEnd('s'), System.Globalization.CultureInfo.InvariantCulture));
															}
														}
														catch
														{
														}
													}

													MediaEntry med = new MediaEntry(currname, currtitle, currseconds);
													if (med.IsEmbeddedPlaylist == true && ld.AppCore.Config.PLS_SMILLoadRecursive == true)
													{
														using (MediaLibrary libembedded = MediaLibrary.Create(med.Filename))
														{
															libembedded.NeverUseSyncedPFP = true;
															libembedded.NeverReadTAGs = NeverReadTAGs;
															if (libembedded.Load(null))
															{
																for (int i = 0; i < libembedded.TrackCount; i++)
																{
																	med = libembedded.GetTrack(i);
																	if (med != null)
																	{
																		if (DefaultMediaEntryType >= 0 && med.EntryType == MediaEntryType.MET_UNDEFINED) med.EntryType = DefaultMediaEntryType;
																		// A non-empty author attribute overwrites the artist
																		// of every entry added for this element, including
																		// each track taken from a nested playlist.
																		if (!String.IsNullOrEmpty(currauthor))
																		{
																			med.Artist = currauthor;
																		}
																		AddEntry(med);
																		_sumduration += med.EffectiveDuration;
																		_effduration += med.EffectivePlaytime;
																	}
																}
															}
														}
													}
													else
													{
														if (DefaultMediaEntryType >= 0 && med.EntryType == MediaEntryType.MET_UNDEFINED) med.EntryType = DefaultMediaEntryType;
														if (!String.IsNullOrEmpty(currauthor))
														{
															med.Artist = currauthor;
														}
														AddEntry(med);
														_sumduration += med.EffectiveDuration;
														_effduration += med.EffectivePlaytime;
													}
												}
											}
										}
									}

									// Timestamps and the average are set only when the entry point
									// was found and the read loop finished without an exception.
									_dtLastAccess = DateTime.Now;
									_dtLastRefresh = _dtLastAccess;
									if (TrackCount > 0)
									{
										_avgtrackduration = TimeSpan.FromMilliseconds(_sumduration.TotalMilliseconds / TrackCount);
									}
								}
								else
								{
									retval = false;
								}
							}
							else
							{
								retval = false;
							}
						}
						catch
						{
							// Errors while reading return false. The finally block closes the
							// reader in every case.
							retval = false;
						}
						finally
						{
							docReader.Close();
						}
					}
				}
				catch
				{
					// Catches failures outside the inner block, such as XmlReader.Create failing
					// to open the file.
					retval = false;
				}
			}
			else retval = false;
			return retval;
		}

		/// <summary>
		/// Parses a markup playlist line by line, without an XML parser. Each tag must begin its
		/// own line, and matching uses the first 14 characters of the line in lower case.
		/// </summary>
		private bool ParseEntries_ASXfile()
		{
			bool retval = true;
			FileInfo checkfileinfo = new FileInfo(Filename);
			if (checkfileinfo.Exists)
			{
				if (ClearSongHistoryAtReload)
					ClearSongHistory();
				ClearTracks();
				_avgtrackduration = TimeSpan.Zero;
				_sumduration = TimeSpan.Zero;
				_effduration = TimeSpan.Zero;
				string rootdirectory = checkfileinfo.DirectoryName.TrimEnd(new char[] { '\\' });
				string rootdrive = checkfileinfo.Directory.Root.ToString().TrimEnd(new char[] { '\\' });
				string currname = String.Empty;
				string currhref = String.Empty;
				string currtitle = String.Empty;
				string currartist = String.Empty;
				TimeSpan currmaxTimeSpan = TimeSpan.FromSeconds(-1);

				StreamReader infile = null;
				try
				{
					// Always read as UTF-8, though a byte order mark can select another encoding.
					infile = new StreamReader(Filename, Encoding.UTF8, true);
					string row = infile.ReadLine().Trim();
					string infchk = String.Empty;
					// True between an entry's start and end lines. A title line outside an entry
					// names the playlist, and one inside names the current track.
					bool playlistopen = false;
					if (row.ToLower().StartsWith(SI.dF.GXz(0x080E8)))
					{
						while (!infile.EndOfStream)
						{
							row = infile.ReadLine().Trim();
							if (row.Length < 14) infchk = row.Substring(0, row.Length).ToLower();
							else infchk = row.Substring(0, 14).ToLower();
							if (playlistopen == false && infchk.StartsWith(SI.dF.GXz(0x080F4)))
							{
								// Splitting "<x>My List</x>" on angle brackets gives "x", "My
								// List" and "/x". The text is therefore found only when the
								// opening and closing tags are on the same line.
								string[] temp = row.Split(new char[] { '<', '>' }, StringSplitOptions.RemoveEmptyEntries);
								if (temp != null && temp.Length > 2)
								{
									_name = temp[1].Trim();
								}
							}
							else if (playlistopen == true && infchk.StartsWith(SI.dF.GXz(0x08104)))
							{
								// Quotes are split on as well, so "<e k=\"a.mp3\" />" gives "e
								// k=", "a.mp3" and " /". The second piece is the attribute value.
								string[] temp = row.Split(new char[] { '<', '>', '"' },
									StringSplitOptions.RemoveEmptyEntries);
								if (temp != null && temp.Length > 2)
								{
									currhref = temp[1].Trim();
								}
							}
							else if (playlistopen == true && infchk.StartsWith(SI.dF.GXz(0x08112)))
							{
								string[] temp = row.Split(new char[] { '<', '>', '"' },
									StringSplitOptions.RemoveEmptyEntries);
								if (temp != null && temp.Length > 2)
								{
									try
									{
										// If parsing fails, the previous value is kept, which is
										// minus one unless a duration was already set for this
										// entry.
										currmaxTimeSpan = TimeSpan.Parse(temp[1].Trim());
									}
									catch
									{
									}
								}
							}
							else if (playlistopen == true && infchk.StartsWith(SI.dF.GXz(0x08128)))
							{
								string[] temp = row.Split(new char[] { '<', '>' },
									StringSplitOptions.RemoveEmptyEntries);
								if (temp != null && temp.Length > 2)
								{
									currartist = temp[1].Trim();
								}
							}
							else if (playlistopen == true && infchk.StartsWith(SI.dF.GXz(0x080F4)))
							{
								string[] temp = row.Split(new char[] { '<', '>' },
									StringSplitOptions.RemoveEmptyEntries);
								if (temp != null && temp.Length > 2)
								{
									currtitle = temp[1].Trim();
								}
							}
							else if (infchk.StartsWith(SI.dF.GXz(0x0813A)))
							{
								// An entry's start resets every collected value, so fields cannot
								// leak from one entry to the next.
								playlistopen = true;
								currname = String.Empty;
								currhref = String.Empty;
								currtitle = String.Empty;
								currartist = String.Empty;
								currmaxTimeSpan = TimeSpan.FromSeconds(-1);
							}
							else if (infchk.StartsWith(SI.dF.GXz(0x0814A)))
							{
								// An entry's end builds the track from the collected values. If
								// the reference resolves to an empty path, the entry is skipped.
								playlistopen = false;
								currname = PlayerHelper.LocationToFilePath(rootdrive, rootdirectory, currhref);
								if (currname != String.Empty)
								{
									if (String.IsNullOrEmpty(currtitle))
									{
										currtitle = PlayerHelper.GetFileNameWithoutExtension(currname);
									}
									MediaEntry med = new MediaEntry(currname, currtitle, currmaxTimeSpan);
									if (med.IsEmbeddedPlaylist == true && ld.AppCore.Config.PLS_ASXLoadRecursive == true)
									{
										using (MediaLibrary libembedded = MediaLibrary.Create(med.Filename))
										{
											libembedded.NeverUseSyncedPFP = true;
											libembedded.NeverReadTAGs = NeverReadTAGs;
											if (libembedded.Load(null))
											{
												for (int i = 0; i < libembedded.TrackCount; i++)
												{
													med = libembedded.GetTrack(i);
													if (med != null)
													{
														if (DefaultMediaEntryType >= 0 && med.EntryType == MediaEntryType.MET_UNDEFINED) med.EntryType = DefaultMediaEntryType;
														if (!String.IsNullOrEmpty(currartist))
														{
															med.Artist = currartist;
														}
														AddEntry(med);
														_sumduration += med.EffectiveDuration;
														_effduration += med.EffectivePlaytime;
													}
												}
											}
										}
									}
									else
									{
										if (DefaultMediaEntryType >= 0 && med.EntryType == MediaEntryType.MET_UNDEFINED) med.EntryType = DefaultMediaEntryType;
										if (!String.IsNullOrEmpty(currartist))
										{
											med.Artist = currartist;
										}
										AddEntry(med);
										_sumduration += med.EffectiveDuration;
										_effduration += med.EffectivePlaytime;
									}
								}
							}
						}

						// Timestamps and the average are set only when the first line matched the
						// expected start.
						_dtLastAccess = DateTime.Now;
						_dtLastRefresh = _dtLastAccess;
						if (TrackCount > 0)
						{
							_avgtrackduration = TimeSpan.FromMilliseconds(_sumduration.TotalMilliseconds / TrackCount);
						}
					}
					else
					{
						retval = false;
					}
					infile.Close();
				}
				catch
				{
					// Entries added before the failure stay in the list, and the average stays
					// zero.
					retval = false;
					if (infile != null) infile.Close();
				}
			}
			else retval = false;
			return retval;
		}
	}
}
