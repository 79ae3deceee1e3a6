using System;

namespace attachment
{
	/// <summary>
	/// Maps a MIME main type and subtype to the file name of a 32-pixel GIF icon, using exact
	/// string matches only.
	/// </summary>
	public class Mime
	{
		/// <summary>
		/// Only the "application" main type looks at the subtype; for any other main type the
		/// subtype is ignored. For example, ("application", "zip") gives diskette_32.gif, but
		/// ("image", "zip") gives photo_camera_32.gif.
		/// </summary>
		public static string Detect (string MType, string SType ) 
		{
			try 
			{
				// The comparison is exact and case-sensitive, so "Application" goes to DetectType,
				// matches no case there and gets paper_clip_32.gif.
				if ( MType == "application" ) 
				{
                    return DetectSubType(SType);
				}
				else 
				{
                    return DetectType(MType);
				}
			} 
			catch (Exception ex) 
			{
				// An exception is written to the console and turned into a null result, so callers
				// must handle null as well as a file name.
				Console.WriteLine(ex.Message);
                return null;
			}
		}

        /// <summary>
        /// Several main types share one icon: audio, music and x-music all give music_32.gif, and
        /// video and xgl both give monitor_32.gif.
        /// </summary>
        public static string DetectType(string Mtype)
        {
            switch (Mtype)
            {
                case "video":
                    return ("monitor_32.gif");
                case "image":
                    return ("photo_camera_32.gif");
                case "text":
                    return ("notebook_32.gif");
                case "audio":
                    return ("music_32.gif");
                case "music":
                    return ("music_32.gif");
                case "x-music":
                    return ("music_32.gif");
                case "message":
                    return ("mail_32.gif");
                case "www":
                    return ("world_32.gif");
                case "drawing":
                    return ("paint_32.gif");
                case "model":
                    return ("star_32.gif");
                case "multipart":
                    return ("attach_32.gif");
                case "x-word":
                    return ("write_32.gif");
                case "xgl":
                    return ("monitor_32.gif");
                case "chemical":
                    return ("pyramid_32.gif");
                // Any main type with no case, including null, falls through to the same name that
                // DetectSubType uses for its own unmatched input.
                default:
                    return ("paper_clip_32.gif");
            }
        }

        /// <summary>
        /// Subtypes are grouped by icon: archive and compression formats give diskette_32.gif,
        /// binary forms give gear_32.gif, and the word-processing, spreadsheet and presentation
        /// names each share one icon per family.
        /// </summary>
        public static string DetectSubType(string Stype)
        {
            switch (Stype)
            {
                case "arj":
                    return ("diskette_32.gif");
                case "x-compressed":
                    return ("diskette_32.gif");
                case "x-compress":
                    return ("diskette_32.gif");
                case "x-gzip":
                    return ("diskette_32.gif");
                case "lha":
                    return ("diskette_32.gif");
                // The generic binary subtype gets the same diskette icon as the archive formats.
                case "octet-stream":
                    return ("diskette_32.gif");
                case "x-lha":
                    return ("diskette_32.gif");
                case "x-lzh":
                    return ("diskette_32.gif");
                case "lzx":
                    return ("diskette_32.gif");
                case "x-lzx":
                    return ("diskette_32.gif");
                case "gnutar":
                    return ("diskette_32.gif");
                case "x-zip-compressed":
                    return ("diskette_32.gif");
                case "zip":
                    return ("diskette_32.gif");
                case "x-zip":
                    return ("diskette_32.gif");
                case "mac-binary":
                    return ("gear_32.gif");
                case "macbinary":
                    return ("gear_32.gif");
                case "x-binary":
                    return ("gear_32.gif");
                case "x-macbinary":
                    return ("gear_32.gif");
                case "book":
                    return ("book_32.gif");
                case "msword":
                    return ("document_32.gif");
                case "mspowerpoint":
                    return ("statistic_32.gif");
                case "vnd.ms-powerpoint":
                    return ("statistic_32.gif");
                case "powerpoint":
                    return ("statistic_32.gif");
                case "x-mspowerpoint":
                    return ("statistic_32.gif");
                case "wordperfect":
                    return ("document_32.gif");
                case "excel":
                    return ("calculator_32.gif");
                case "x-excel":
                    return ("calculator_32.gif");
                case "x-msexcel":
                    return ("calculator_32.gif");
                case "vnd.ms-excel":
                    return ("calculator_32.gif");
                case "x-visio":
                    return ("window_32.gif");
                // A subtype with no case, such as "pdf", gets the fallback icon.
                default:
                    return ("paper_clip_32.gif");
            }
        }
	}
}
