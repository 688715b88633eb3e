/*
 * Writes the metadata held in a BASS TAG_INFO object back into an audio file through TagLib. The
 * SaveMetaDataType flags pick which groups are written: common tags, ReplayGain, BPM and pictures.
 * For RIFF sources, BEXT and CART chunks are written as well. Values go into the TagLib objects in
 * memory first, and the file is saved once at the end only if some group was touched. Every
 * exception is caught, so callers learn of failure only from the false result.
 */
using System;
using Un4seen.Bass.AddOn.Tags;
using System.IO;
using System.Globalization;

namespace VelriFen
{
    public class TAGHelper
    {
        /// <summary>
        /// Returns true without opening the file when tagInfo is null or what is SAVE_NONE.
        /// Otherwise it returns true once the file was opened, changed and, if needed, saved
        /// without any exception. It returns false if anything threw, including a null text field
        /// in tagInfo reaching Split.
        /// </summary>
        public static bool SaveTagInfo(TAG_INFO tagInfo, string fileName, SaveMetaDataType what)
        {
            // With nothing to write this counts as success, so callers need not special-case it.
            if (tagInfo == null || what == SaveMetaDataType.SAVE_NONE) return true;

            bool success = false;
            try
            {
                // This TagLib switch is static, so the setting applies to every TagLib read and
                // write in the process from here on, not just this file.
                TagLib.ByteVector.UseBrokenLatin1Behavior = Properties.Settings.Default.UseBrokenLatin1;
                using (TagLib.File af = TagLib.File.Create(fileName))
                {
                    bool doSave = false;

                    TagLib.Tag tag1 = af.Tag;
                    // When TagLib exposes no tag object, every common-field group is skipped, but
                    // the RIFF and picture steps below still run.
                    if (tag1 != null)
                    {
                        // Flags are tested with a bitwise AND, so several groups can be combined
                        // in one call.
                        if ((what & SaveMetaDataType.SAVE_TAGs) != 0)
                        {
                            doSave = true;
                            tag1.Title = tagInfo.title;
                            tag1.Album = tagInfo.album;
                            // Multi-value fields are stored as one semicolon-separated string; "A;
                            // B ;C" becomes the three values A, B and C, and an empty string
                            // becomes a single empty value.
                            string[] vals = tagInfo.artist.Split(new char[] { ';' });
                            for (int i = 0; i < vals.Length; i++)
                            {
                                vals[i] = vals[i].Trim();
                            }
                            tag1.Performers = vals; // artist
                            vals = tagInfo.albumartist.Split(new char[] { ';' });
                            for (int i = 0; i < vals.Length; i++)
                            {
                                vals[i] = vals[i].Trim();
                            }
                            tag1.AlbumArtists = vals; // album artist
                            vals = tagInfo.composer.Split(new char[] { ';' });
                            for (int i = 0; i < vals.Length; i++)
                            {
                                vals[i] = vals[i].Trim();
                            }
                            tag1.Composers = vals; // composer 
                            tag1.Comment = tagInfo.comment;
                            vals = tagInfo.genre.Split(new char[] { ';' });
                            for (int i = 0; i < vals.Length; i++)
                            {
                                vals[i] = vals[i].Trim();
                            }
                            tag1.Genres = vals; // genre
                            tag1.Date = tagInfo.year;
                            tag1.Copyright = tagInfo.copyright;
                            tag1.EncodedBy = tagInfo.encodedby;
                            tag1.Publisher = tagInfo.publisher;
                            tag1.Conductor = tagInfo.conductor;
                            tag1.Lyricist = tagInfo.lyricist;
                            tag1.Remixer = tagInfo.remixer;
                            tag1.Producer = tagInfo.producer;
                            tag1.Grouping = tagInfo.grouping;
                            tag1.Mood = tagInfo.mood;
                            tag1.Style = tagInfo.style;
                            tag1.Energy = tagInfo.energy;
                            tag1.Gender = tagInfo.gender;
                            tag1.Country = tagInfo.country;
                            tag1.ISRC = tagInfo.isrc;
                            tag1.PFRestrictions = tagInfo.pfrestrictions;

                            // For "3/12" the count becomes 12 and the track 3; for "7" only the
                            // track is set. A part that is not an unsigned number leaves that
                            // field as it was in the file.
                            string[] trackVals = tagInfo.track.Split('/'); // track (x/yyy)
                            if (trackVals.Length > 1)
                            {
                                uint val;
                                if (uint.TryParse(trackVals[1], out val))
                                    tag1.TrackCount = val;
                            }
                            if (trackVals.Length > 0)
                            {
                                uint val;
                                if (uint.TryParse(trackVals[0], out val))
                                    tag1.Track = val;
                            }
                            string[] diskVals = tagInfo.disc.Split('/'); // CD number	X or X/Y	“01/02” indicates CD number 1 of a total of 2 CDs.	Y
                            // Same splitting as the track number; a missing or non-numeric part
                            // leaves the file's value unchanged.
                            if (diskVals.Length > 1)
                            {
                                uint val;
                                if (uint.TryParse(diskVals[1], out val))
                                    tag1.DiscCount = val;
                            }
                            if (diskVals.Length > 0)
                            {
                                uint val;
                                if (uint.TryParse(diskVals[0], out val))
                                    tag1.Disc = val;
                            }

                            // byte.TryParse accepts only whole numbers from 0 to 255, so a rating
                            // of "300" or "4.5" leaves the existing rating untouched.
                            byte rating;
                            if (byte.TryParse(tagInfo.rating, out rating))
                                tag1.Rating = rating;
                        }
                        if ((what & SaveMetaDataType.SAVE_REPLAYGAIN) != 0)
                        {
                            doSave = true;
                            // ReplayGain values are copied as given, with no parsing or range
                            // check.
                            tag1.ReplayGain_TrackGain = tagInfo.replaygain_track_gain;
                            tag1.ReplayGain_TrackPeak = tagInfo.replaygain_track_peak;
                        }
                        if ((what & SaveMetaDataType.SAVE_BPM) != 0)
                        {
                            doSave = true;
                            float floatVal = 0f;
                            // The invariant culture is tried first so "120.5" reads as 120.5 on
                            // any system; the fallback uses the current culture, which reads
                            // "120,5" where the decimal separator is a comma. If both fail, doSave
                            // is still true but BeatsPerMinute keeps its old value.
                            if (float.TryParse(tagInfo.bpm, NumberStyles.Float, CultureInfo.InvariantCulture, out floatVal)) // bpm
                                tag1.BeatsPerMinute = floatVal;
                            else if (float.TryParse(tagInfo.bpm, out floatVal)) // bpm
                                tag1.BeatsPerMinute = floatVal;
                        }
                        // This field is written whenever it is non-null, whatever flags were
                        // passed, and forces a save.
                        if (tagInfo.velrifen != null)
                        {
                            doSave = true;
                            tag1.VelriFen = tagInfo.velrifen;
                        }
                    }

                    // The source tag type decides which format-specific extra handling follows;
                    // other tag types get none.
                    switch (tagInfo.tagType)
                    {
                        case Un4seen.Bass.BASSTag.BASS_TAG_ID3:
                        case Un4seen.Bass.BASSTag.BASS_TAG_ID3V2:
                            // When the file had no ID3v2 tag on disk, any ID3v2 tag held in memory
                            // is dropped so the save does not add one.
                            if ((af.TagTypesOnDisk & TagLib.TagTypes.Id3v2) == 0)
                            {
                                af.RemoveTags(TagLib.TagTypes.Id3v2);
                            }
                            break;

                        case Un4seen.Bass.BASSTag.BASS_TAG_RIFF_INFO:
                        case Un4seen.Bass.BASSTag.BASS_TAG_RIFF_BEXT:
                        case Un4seen.Bass.BASSTag.BASS_TAG_RIFF_CART:
                            // A BEXT chunk is only written when the source already carried a
                            // BextDescription native tag; GetTag with true creates the chunk if
                            // the file lacks it.
                            if (tagInfo.NativeTag("BextDescription") != null)
                            {
                                // The 'as' cast yields null if TagLib returns some other tag type,
                                // and then the chunk is skipped.
                                TagLib.Riff.BextTag tag = af.GetTag(TagLib.TagTypes.RiffBext, true) as TagLib.Riff.BextTag;
                                if (tag != null)
                                {
                                    if ((what & SaveMetaDataType.SAVE_TAGs) != 0)
                                    {
                                        doSave = true;
                                        // The description is split on semicolons without trimming,
                                        // unlike the common multi-value fields above.
                                        tag.BextDescription = tagInfo.NativeTag("BextDescription").Split(new char[] { ';' });
                                        tag.BextOriginator = tagInfo.NativeTag("BextOriginator");
                                        tag.BextOriginatorReference = tagInfo.NativeTag("BextOriginatorReference");
                                        tag.BextOriginationDate = tagInfo.NativeTag("BextOriginationDate");
                                        tag.BextOriginationTime = tagInfo.NativeTag("BextOriginationTime");
                                        ulong ulongVal;
                                        if (ulong.TryParse(tagInfo.NativeTag("BextTimeReference"), out ulongVal))
                                            tag.BextTimeReference = ulongVal;
                                        // The version is always written as 1, regardless of what
                                        // the source held.
                                        tag.BextVersion = 0x0001;
                                        tag.BextUMID = tagInfo.NativeTag("BextUMID");
                                        tag.BextCodingHistory = tagInfo.NativeTag("BextCodingHistory");
                                    }
                                }
                            }
                            // Likewise CART data is only written when the source had a CartVersion
                            // native tag.
                            if (tagInfo.NativeTag("CartVersion") != null)
                            {
                                TagLib.Riff.CartTag tag = af.GetTag(TagLib.TagTypes.RiffCart, true) as TagLib.Riff.CartTag;
                                if (tag != null)
                                {
                                    if ((what & SaveMetaDataType.SAVE_TAGs) != 0)
                                    {
                                        doSave = true;
                                        tag.CartVersion = tagInfo.NativeTag("CartVersion");
                                        tag.CartTitle = tagInfo.NativeTag("CartTitle");
                                        if (string.IsNullOrEmpty(tag.CartTitle))
                                            tag.CartTitle = tagInfo.title;
                                        tag.CartArtist = tagInfo.NativeTag("CartArtist");
                                        if (string.IsNullOrEmpty(tag.CartArtist))
                                            tag.CartArtist = tagInfo.artist;
                                        tag.CartCutID = tagInfo.NativeTag("CartCutID");
                                        if (string.IsNullOrEmpty(tag.CartCutID))
                                            tag.CartCutID = tagInfo.album; 
                                        tag.CartClientID = tagInfo.NativeTag("CartClientID");
                                        if (string.IsNullOrEmpty(tag.CartClientID))
                                            tag.CartClientID = tagInfo.copyright;
                                        tag.CartCategory = tagInfo.NativeTag("CartCategory");
                                        if (string.IsNullOrEmpty(tag.CartCategory))
                                            tag.CartCategory = tagInfo.genre;
                                        tag.CartClassification = tagInfo.NativeTag("CartClassification");
                                        if (string.IsNullOrEmpty(tag.CartClassification))
                                            tag.CartClassification = tagInfo.grouping;
                                        tag.CartOutCue = tagInfo.NativeTag("CartOutCue");
                                        tag.CartStartDate = tagInfo.NativeTag("CartStartDate");
                                        tag.CartStartTime = tagInfo.NativeTag("CartStartTime");
                                        tag.CartEndDate = tagInfo.NativeTag("CartEndDate");
                                        tag.CartEndTime = tagInfo.NativeTag("CartEndTime");
                                        tag.CartProducerAppID = tagInfo.NativeTag("CartProducerAppID");
                                        if (string.IsNullOrEmpty(tag.CartProducerAppID))
                                            tag.CartProducerAppID = tagInfo.encodedby;
                                        tag.CartProducerAppVersion = tagInfo.NativeTag("CartProducerAppVersion");
                                        tag.CartUserDef = tagInfo.NativeTag("CartUserDef");
                                        int intVal;
                                        // Numeric CART values are set only when their text parses;
                                        // otherwise the value already in the chunk stays.
                                        if (int.TryParse(tagInfo.NativeTag("LevelReference"), out intVal))
                                            tag.LevelReference = intVal;
                                        tag.CartTimer1Usage = tagInfo.NativeTag("CartTimer1Usage");
                                        uint uintVal;
                                        if (uint.TryParse(tagInfo.NativeTag("CartTimer1Value"), out uintVal))
                                            tag.CartTimer1Value = uintVal;
                                        tag.CartTimer2Usage = tagInfo.NativeTag("CartTimer2Usage");
                                        if (uint.TryParse(tagInfo.NativeTag("CartTimer2Value"), out uintVal))
                                            tag.CartTimer2Value = uintVal;
                                        tag.CartTimer3Usage = tagInfo.NativeTag("CartTimer3Usage");
                                        if (uint.TryParse(tagInfo.NativeTag("CartTimer3Value"), out uintVal))
                                            tag.CartTimer3Value = uintVal;
                                        tag.CartTimer4Usage = tagInfo.NativeTag("CartTimer4Usage");
                                        if (uint.TryParse(tagInfo.NativeTag("CartTimer4Value"), out uintVal))
                                            tag.CartTimer4Value = uintVal;
                                        tag.CartTimer5Usage = tagInfo.NativeTag("CartTimer5Usage");
                                        if (uint.TryParse(tagInfo.NativeTag("CartTimer5Value"), out uintVal))
                                            tag.CartTimer5Value = uintVal;
                                        tag.CartTimer6Usage = tagInfo.NativeTag("CartTimer6Usage");
                                        if (uint.TryParse(tagInfo.NativeTag("CartTimer6Value"), out uintVal))
                                            tag.CartTimer6Value = uintVal;
                                        tag.CartTimer7Usage = tagInfo.NativeTag("CartTimer7Usage");
                                        if (uint.TryParse(tagInfo.NativeTag("CartTimer7Value"), out uintVal))
                                            tag.CartTimer7Value = uintVal;
                                        tag.CartTimer8Usage = tagInfo.NativeTag("CartTimer8Usage");
                                        if (uint.TryParse(tagInfo.NativeTag("CartTimer8Value"), out uintVal))
                                            tag.CartTimer8Value = uintVal;
                                        tag.CartURL = tagInfo.NativeTag("CartURL");
                                        tag.CartTagText = tagInfo.NativeTag("CartTagText");
                                    }
                                }
                            }
                            break;
                    }

                    // SAVE_PICTURE takes precedence: REMOVE_PICTURE is only honoured when
                    // SAVE_PICTURE is not set.
                    if ((what & SaveMetaDataType.SAVE_PICTURE) != 0)
                    {
                        doSave = true;
                        // Errors while handling the picture are swallowed here so the other
                        // changes are still saved; doSave is already true.
                        try
                        {
                            if (tagInfo.PictureCount > 0)
                            {
                                TagPicture p = tagInfo.PictureGet(0); // first picture is always the cover!
                                if (p != null && p.PictureImage != null)
                                {
                                    // Only the first slot is replaced; any further pictures in the
                                    // file are kept, and a file with none gets a one-element
                                    // array.
                                    var pictures = af.Tag.Pictures;
                                    if (pictures == null || pictures.Length == 0)
                                        pictures = new TagLib.Picture[1];
                                    pictures[0] = new TagLib.Picture(p.PictureImage) { Type = p.PictureType, Description = p.Description };
                                    af.Tag.Pictures = pictures;
                                }
                                // The pictures are cleared from tagInfo after writing, even when
                                // the first one had no image, so the caller's object holds no
                                // pictures afterwards.
                                tagInfo.RemoveAllPictures();
                            }
                        }
                        catch
                        {
                        }
                    }
                    else if ((what & SaveMetaDataType.REMOVE_PICTURE) != 0)
                    {
                        doSave = true;
                        // Setting null clears the embedded pictures from the file's tag.
                        af.Tag.Pictures = null;
                        tagInfo.RemoveAllPictures();
                    }

                    // The file is written only if some branch set doSave; for instance a null file
                    // tag with only SAVE_TAGs requested leaves the file untouched but still
                    // returns true.
                    if (doSave)
                    {
                        af.Save();
                    }
                }
                // Success is set only after the using block has disposed the file, so an exception
                // from Save or Dispose yields false.
                success = true;
            }
            catch { }
            return success;
        }

    }
}
