/*
 * Each test makes temporary Podcasts and Pictures folders with TestFolders and starts MainForm
 * through FormHost with chosen settings. It presses buttons by field name, then checks the form's
 * fields, the dialogs the host's timer answered, and the tags written to the MP3 files. Between
 * them the tests cover the settings round trip, the order in which Scan picks an image, the
 * folder-name check, Paste and Skip runs, and the reading dialog.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Podcast_Wrapper.Tests
{
    /// <summary>
    /// One test a job, through the program's MainForm.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// The message the tests expect when a run reaches the end of the episode list.
        /// </summary>
        internal const string End = "MP3ファイルのスキャンが終わりました。";
        /// <summary>
        /// The message the tests expect when the current episode matches no image file.
        /// </summary>
        internal const string NoImage = "該当する画像ファイルが有りません。";

        [Fact]
        public void SavedSettingsAppearInTheFormAndAreSavedBackOnClose()
        {
            using (TestFolders folders = new TestFolders()) {
                // Ruby is on, with two target/reading pairs that FormHost saves and reloads before
                // MainForm is made.
                FormHost host = new FormHost(folders, true, "報道", "ほうどう", "特集", "とくしゅう");
                CheckBox option = host.Field<CheckBox>("checkBox1");
                DataGridView grid = host.Field<DataGridView>("dataGridView");
                Assert.True(option.Checked);
                Assert.Equal(3, grid.RowCount);
                Assert.Equal("特集", grid[0, 1].Value);
                Assert.Equal("とくしゅう", grid[1, 1].Value);

                option.Checked = false;
                grid[1, 1].Value = "とくしゅ";
                // Disposing the host closes the form, and the test expects the closing to save the
                // edited checkbox and grid. Reload then reads that saved state back.
                host.Dispose();
                FormHost.Settings.Reload();
                Assert.Equal(folders.Podcasts, FormHost.Settings["MP3Folder"]);
                Assert.Equal(folders.Pictures, FormHost.Settings["PCTFolder"]);
                Assert.Equal(false, FormHost.Settings["RubyEnable"]);
                Assert.Equal(new[] { "ほうどう", "とくしゅ" }, FormHost.Settings["Columns2"]);
                // Neither a message box nor the reading dialog opened.
                Assert.Empty(host.Messages);
            }
        }

        [Fact]
        public void ScanStopsOnTheEpisodeWithoutAPictureAndShowsTheImageOfIdThenNameThenAlbum()
        {
            using (TestFolders folders = new TestFolders()) {
                folders.Mp3("001.mp3", "報道ラジオ", picture: true);
                // The first episode already has a picture, so the scan passes it and stops on this
                // one.
                folders.Mp3("第12回 2014.03.15放送.mp3", "報道ラジオ", "http://example.com/feed/ep.12.mp3");
                string byId = folders.Image("ep.12.jpg");
                string byName = folders.Image("15放送.png");
                string byAlbum = folders.Image("報道.gif");
                using (FormHost host = new FormHost(folders)) {
                    host.Click("scan_button");
                    Assert.Equal("報道ラジオ", host.Text("titlTextBox"));
                    Assert.Equal("第12回 2014.03.15放送", host.Text("fileTextBox"));
                    // The ID's last path segment without its extension, ep.12, names the ID image.
                    Assert.Equal("ep.12", host.Text("idTextBox"));
                    Assert.Equal(byId, host.Field<string>("pctFile"));
                    Assert.NotNull(host.Field<PictureBox>("pictureBox").Image);

                    // Nothing was written, so each Scan stops on the same episode. With the ID
                    // image gone it falls back to the image named by the end of the file name, and
                    // then to one whose name begins the album.
                    File.Delete(byId);
                    host.Click("scan_button");
                    Assert.Equal(byName, host.Field<string>("pctFile"));

                    File.Delete(byName);
                    host.Click("scan_button");
                    Assert.Equal(byAlbum, host.Field<string>("pctFile"));
                    Assert.Empty(host.Messages);
                }
            }
            // An image's name is taken as it is, plus signs too.
            using (TestFolders folders = new TestFolders()) {
                folders.Mp3("ep.mp3", "C++ Radio");
                string image = folders.Image("C++ Radio.png");
                using (FormHost host = new FormHost(folders)) {
                    host.Click("scan_button");
                    Assert.Equal(image, host.Field<string>("pctFile"));
                }
            }
        }

        [Fact]
        public void AFolderWhoseNameLacksPodcastIsNotScanned()
        {
            using (TestFolders folders = new TestFolders("Music")) {
                folders.Mp3("ep.mp3", "Show");
                folders.Image("Show.png");
                using (FormHost host = new FormHost(folders)) {
                    host.Click("scan_button");
                    // A podcast folder named Music gives this message and loads no episode.
                    Assert.Equal(new[] { "ポッドキャストフォルダーを設定してください。" }, host.Messages);
                    Assert.Equal("", host.Text("fileTextBox"));
                }
            }
            // A folder that is missing at one click is scanned at the next once it is back.
            using (TestFolders folders = new TestFolders()) {
                folders.Mp3("ep.mp3", "Show");
                folders.Image("Show.png");
                using (FormHost host = new FormHost(folders)) {
                    string away = Path.Combine(folders.Root, "away");
                    Directory.Move(folders.Podcasts, away);
                    host.Click("scan_button");
                    Directory.Move(away, folders.Podcasts);
                    host.Click("scan_button");
                    // Only the first click, with the folder gone, shows the message. The second
                    // click scans and shows ep without its extension.
                    Assert.Equal(new[] { "ポッドキャストフォルダーを設定してください。" }, host.Messages);
                    Assert.Equal("ep", host.Text("fileTextBox"));
                }
            }
        }

        [Fact]
        public void PasteWritesTheImageToTheEpisodeAndTheRunThatMatchesIt()
        {
            using (TestFolders folders = new TestFolders()) {
                // Both episodes share an album, so both match Talk Show.gif, and one Paste writes
                // both and then reports the end of the list.
                string[] episodes = { folders.Mp3("a1.mp3", "Talk Show"), folders.Mp3("a2.mp3", "Talk Show") };
                folders.Image("Talk Show.gif");
                using (FormHost host = new FormHost(folders)) {
                    host.Click("scan_button");
                    host.Click("paste_button");
                    Assert.Equal(new[] { End }, host.Messages);
                }
                foreach (string episode in episodes) {
                    TagLib.IPicture[] pictures = TestFolders.Tag(episode).Pictures;
                    Assert.Single(pictures);
                    // The GIF is stored as PNG, as its MIME type and its first byte show: 0x89
                    // begins the PNG signature. The width of 16 is that of the image
                    // TestFolders.Image makes.
                    Assert.Equal("image/png", pictures[0].MimeType);
                    Assert.Equal(0x89, pictures[0].Data.Data[0]);
                    using (MemoryStream stream = new MemoryStream(pictures[0].Data.Data))
                    using (Image image = Image.FromStream(stream))
                        Assert.Equal(16, image.Width);
                }
            }
            // The run stops at an episode that matches no image.
            using (TestFolders folders = new TestFolders()) {
                string first = folders.Mp3("b1.mp3", "Talk Show");
                folders.Image("Talk Show.png");
                using (FormHost host = new FormHost(folders)) {
                    host.Click("scan_button");
                    // Made after the scan, so it reaches the form's list only through the AddRange
                    // below.
                    string after = folders.Mp3("b3.mp3", "Talk Show");
                    // The order the file system may give: the unmatched episode, then one more of the show.
                    host.Field<List<string>>("mp3Files").AddRange(new[] { folders.Mp3("c2.mp3", "Other"), after });
                    // Paste writes b1, then stops at c2, whose album matches no image, so b3 stays
                    // unwritten though it belongs to the same show.
                    host.Click("paste_button");
                    Assert.Equal(new[] { NoImage }, host.Messages);
                    Assert.Equal("c2", host.Text("fileTextBox"));
                    Assert.Empty(TestFolders.Tag(after).Pictures);
                }
                Assert.Single(TestFolders.Tag(first).Pictures);
            }
        }

        [Fact]
        public void SkipPassesOverTheEpisodeAndTheRunThatMatchesTheSameImage()
        {
            using (TestFolders folders = new TestFolders()) {
                string[] episodes = { folders.Mp3("a1.mp3", "Talk Show"), folders.Mp3("a2.mp3", "Talk Show") };
                folders.Image("Talk Show.png");
                using (FormHost host = new FormHost(folders)) {
                    host.Click("scan_button");
                    // One Skip passes both episodes of the show without writing to them, and the
                    // run reaches the end.
                    host.Click("skip_button");
                    Assert.Equal(new[] { End }, host.Messages);
                }
                foreach (string episode in episodes)
                    Assert.Empty(TestFolders.Tag(episode).Pictures);
            }
            // Skip at an episode that matches no image stops at the next match, even of the same image.
            using (TestFolders folders = new TestFolders()) {
                folders.Mp3("b1.mp3", "Talk Show");
                folders.Image("Talk Show.png");
                using (FormHost host = new FormHost(folders)) {
                    host.Click("scan_button");
                    host.Field<List<string>>("mp3Files").AddRange(new[] { folders.Mp3("c2.mp3", "Other"), folders.Mp3("b3.mp3", "Talk Show") });
                    // The first Skip leaves b1 and stops at c2 with the no-image message. The
                    // second leaves c2 and stops at b3, which matches the same image b1 did.
                    host.Click("skip_button");
                    host.Click("skip_button");
                    // Only one message appears, because the run stopped at b3 and never reached
                    // the end.
                    Assert.Equal(new[] { NoImage }, host.Messages);
                    Assert.Equal("b3", host.Text("fileTextBox"));
                }
            }
        }

        [Fact]
        public void ReadingsAreWrittenDuringTheScanOrAskedForInTheDialog()
        {
            using (TestFolders folders = new TestFolders()) {
                string listed = folders.Mp3("news 01.mp3", "報道ラジオ", picture: true);
                string unlisted = folders.Mp3("news 02.mp3", "特番ラジオ", picture: true);
                // The empty target and the ( target leave both album readings unchanged, as the
                // asserted sort tags show.
                using (FormHost host = new FormHost(folders, true, "", "から", "(", "かっこ", "報道", "ほうどう")) {
                    Point at = Point.Empty;
                    string reading = null;
                    // Messages.Add runs before this answer. The first call sees a count of 1 and
                    // presses OK on 特番ラジオ unchanged, so the dialog reopens still showing 特番ラジオ.
                    // The second call, at a count of 2, puts in kana before OK.
                    host.AnswerSubForm = sub => {
                        at = sub.Location;
                        reading = sub.textBox3.Text;
                        // OK with a reading that still has kanji opens the dialog again.
                        if (host.Messages.Count > 1) sub.textBox3.Text = "とくばんらじお";
                        return true;
                    };
                    host.Click("scan_button");
                    // Only the unlisted album asks. 報道ラジオ is read from the 報道 row with no dialog.
                    Assert.Equal(new[] { "SubForm 特番ラジオ news 02", "SubForm 特番ラジオ news 02", End }, host.Messages);
                    Assert.Equal("特番ラジオ", reading);
                    // The dialog opens 100 pixels to the right of and below the form's top-left
                    // corner.
                    Assert.Equal(new Point(host.Form.Left + 100, host.Form.Top + 100), at);
                }
                Assert.Equal("ほうどうらじお", TestFolders.Tag(listed).AlbumSort);
                Assert.Equal("とくばんらじお", TestFolders.Tag(unlisted).AlbumSort);
                // The test expects no title reading to be written for the file name news 02.
                Assert.Null(TestFolders.Tag(unlisted).TitleSort);
            }
        }
    }
}
