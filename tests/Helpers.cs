using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Every test drives forms on its own thread, one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Podcast_Wrapper.Tests
{
    /// <summary>
    /// A Podcasts folder and a picture folder in a new temporary folder, with the MP3 and image
    /// files that a test makes there.
    /// </summary>
    sealed class TestFolders : IDisposable
    {
        public readonly string Root;
        public readonly string Podcasts;
        public readonly string Pictures;

        public TestFolders(string podcastsName = "Podcasts")
        {
            Root = Path.Combine(Path.GetTempPath(), "pw-" + Guid.NewGuid().ToString("N"));
            Podcasts = Path.Combine(Root, podcastsName);
            Pictures = Path.Combine(Root, "Pictures");
            Directory.CreateDirectory(Podcasts);
            Directory.CreateDirectory(Pictures);
        }

        /// <summary>
        /// An episode of silent MPEG-1 Layer III frames (128 kbps, 44.1 kHz) with an ID3v2 tag.
        /// </summary>
        public string Mp3(string name, string album, string id = null, bool picture = false)
        {
            string path = Path.Combine(Podcasts, name);
            byte[] frame = new byte[417];
            frame[0] = 0xFF; frame[1] = 0xFB; frame[2] = 0x90;
            using (FileStream stream = File.Create(path))
                for (int i = 0; i < 20; i++) stream.Write(frame, 0, frame.Length);
            using (TagLib.File file = TagLib.File.Create(path)) {
                TagLib.Id3v2.Tag tag = (TagLib.Id3v2.Tag)file.GetTag(TagLib.TagTypes.Id3v2, true);
                tag.Album = album;
                if (id != null) TagLib.Id3v2.TextInformationFrame.Get(tag, "TGID", true).Text = new[] { id };
                if (picture) {
                    using (MemoryStream png = new MemoryStream()) {
                        using (Bitmap bitmap = new Bitmap(4, 4)) bitmap.Save(png, ImageFormat.Png);
                        tag.Pictures = new TagLib.IPicture[] { new TagLib.Picture(new TagLib.ByteVector(png.ToArray())) };
                    }
                }
                file.Save();
            }
            return path;
        }

        /// <summary>
        /// An image in the picture folder, in the format its extension names (BMP for others).
        /// </summary>
        public string Image(string name)
        {
            string path = Path.Combine(Pictures, name);
            string ext = Path.GetExtension(name).ToLower();
            ImageFormat format = ext == ".png" ? ImageFormat.Png : ext == ".gif" ? ImageFormat.Gif
                : ext.StartsWith(".jp") || ext == ".jfif" ? ImageFormat.Jpeg : ImageFormat.Bmp;
            using (Bitmap bitmap = new Bitmap(16, 16)) {
                using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(Color.Orange);
                bitmap.Save(path, format);
            }
            return path;
        }

        public static TagLib.Tag Tag(string path)
        {
            using (TagLib.File file = TagLib.File.Create(path)) return file.GetTag(TagLib.TagTypes.Id3v2);
        }

        public void Dispose()
        {
            Directory.Delete(Root, true);
        }
    }

    /// <summary>
    /// The program's MainForm, shown with the test's settings, and a timer that answers the
    /// dialogs it opens, so that no test waits on one.
    /// </summary>
    sealed class FormHost : IDisposable
    {
        static FormHost()
        {
            // Mono keeps user settings under XDG_DATA_HOME: keep the tests' out of the user's own.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME",
                Path.Combine(Path.GetTempPath(), "pw-settings-" + Guid.NewGuid().ToString("N")));
        }

        public static ApplicationSettingsBase Settings {
            get {
                Type type = typeof(MainForm).Assembly.GetType("Podcast_Wrapper.Properties.Settings");
                return (ApplicationSettingsBase)type.GetProperty("Default").GetValue(null);
            }
        }

        public readonly MainForm Form;
        /// <summary>
        /// The dialogs that were answered, in order: a message box's text, or "SubForm" and the
        /// album and title it showed.
        /// </summary>
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Answers an open SubForm: true presses OK, false Cancel. Unset, Cancel.
        /// </summary>
        public Func<SubForm, bool> AnswerSubForm;
        private readonly Timer answerer = new Timer { Interval = 50 };

        /// <summary>
        /// rows: target text and reading, in pairs.
        /// </summary>
        public FormHost(TestFolders folders, bool ruby = false, params string[] rows)
        {
            StringCollection targets = new StringCollection();
            StringCollection readings = new StringCollection();
            for (int i = 0; i < rows.Length; i += 2) {
                targets.Add(rows[i]);
                readings.Add(rows[i + 1]);
            }
            Settings["MP3Folder"] = folders.Podcasts;
            Settings["PCTFolder"] = folders.Pictures;
            Settings["RubyEnable"] = ruby;
            Settings["Columns1"] = targets;
            Settings["Columns2"] = readings;
            Settings.Save();
            // The form reads what was saved, not what is held in memory.
            Settings.Reload();
            Form = new MainForm();
            answerer.Tick += Answer;
            answerer.Start();
            Form.Show();
            Application.DoEvents();
        }

        private void Answer(object sender, EventArgs e)
        {
            foreach (Form open in Application.OpenForms) {
                if (open == Form || !open.Visible) continue;
                SubForm sub = open as SubForm;
                if (sub != null) {
                    Messages.Add("SubForm " + sub.textBox1.Text + " " + sub.textBox2.Text);
                    bool ok = AnswerSubForm != null && AnswerSubForm(sub);
                    Field<Button>(sub, ok ? "ok_button" : "cancel_button").PerformClick();
                }
                else {
                    // Mono's message box keeps its text in this field.
                    Messages.Add(Field<string>(open, "msgbox_text"));
                    open.Close();
                }
                return;
            }
        }

        public static T Field<T>(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType) {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null) return (T)field.GetValue(target);
            }
            throw new MissingFieldException(name);
        }

        public T Field<T>(string name)
        {
            return Field<T>(Form, name);
        }

        public string Text(string box)
        {
            return Field<Control>(box).Text;
        }

        public void Click(string button)
        {
            Field<Button>(button).PerformClick();
            Application.DoEvents();
        }

        public void Dispose()
        {
            Form.Close();
            answerer.Dispose();
            Form.Dispose();
        }
    }
}
