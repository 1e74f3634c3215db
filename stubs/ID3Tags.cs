// Stand-in for the ID3 tag library the program was built against, which no registry serves: only
// the members MainForm uses, with the tag work handed to TagLibSharp.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using TagLib;
using TagLib.Id3v2;

namespace ID3
{
    /// <summary>
    /// Tags of one MP3 file, read when it is created and written by WriteTag.
    /// </summary>
    public class ID3Tags
    {
        private readonly string path;

        public string AlbumName { get; private set; }
        public string AlbumSort { get; set; }
        public string TitleSort { get; set; }
        /// <summary>
        /// The podcast ID: the text of the ID3v2 "TGID" frame.
        /// </summary>
        public string IdString { get; private set; }
        public bool HasPicture { get; private set; }
        /// <summary>
        /// "PNG" or "JPG": the format PictImage is stored in.
        /// </summary>
        public string PictType { get; set; }
        public Image PictImage { get; set; }
        /// <summary>
        /// When true, WriteTag stores PictImage as the front cover in place of any pictures.
        /// </summary>
        public bool SetPicture { get; set; }

        public ID3Tags(string path)
        {
            this.path = path;
            using (TagLib.File file = TagLib.File.Create(path)) {
                AlbumName = file.Tag.Album ?? "";
                AlbumSort = file.Tag.AlbumSort ?? "";
                TitleSort = file.Tag.TitleSort ?? "";
                HasPicture = file.Tag.Pictures.Length > 0;
                IdString = "";
                TagLib.Id3v2.Tag id3v2 = (TagLib.Id3v2.Tag)file.GetTag(TagTypes.Id3v2);
                if (id3v2 != null) {
                    TextInformationFrame frame = TextInformationFrame.Get(id3v2, "TGID", false);
                    if (frame != null) IdString = frame.ToString();
                }
            }
        }

        /// <summary>
        /// Saves the sort tags and, when SetPicture is true, the picture; false when the file
        /// could not be written.
        /// </summary>
        public bool WriteTag()
        {
            try {
                using (TagLib.File file = TagLib.File.Create(path)) {
                    TagLib.Tag tag = file.GetTag(TagTypes.Id3v2, true);
                    tag.AlbumSort = AlbumSort;
                    tag.TitleSort = TitleSort;
                    if (SetPicture) {
                        bool png = PictType == "PNG";
                        using (MemoryStream stream = new MemoryStream()) {
                            PictImage.Save(stream, png ? ImageFormat.Png : ImageFormat.Jpeg);
                            Picture picture = new Picture(new ByteVector(stream.ToArray()));
                            picture.Type = PictureType.FrontCover;
                            picture.MimeType = png ? "image/png" : "image/jpeg";
                            tag.Pictures = new IPicture[] { picture };
                        }
                    }
                    file.Save();
                }
                return true;
            }
            catch (Exception) {
                return false;
            }
        }
    }
}
