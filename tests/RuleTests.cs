/*
 * Checks the single rules that MainForm's jobs rest on: JchrCheck's kanji test, the title readings
 * for dates, suffixes and episode numbers, when the reading dialog opens and what Cancel does,
 * which picture files can match, and how a JPG image is stored.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Podcast_Wrapper.Tests
{
    /// <summary>
    /// The rules that the jobs rest on.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void JchrCheckPassesKanaHalfWidthKanaAndAsciiButNotKanji()
        {
            using (TestFolders folders = new TestFolders())
            using (FormHost host = new FormHost(folders)) {
                // Hiragana with a space, katakana, half-width katakana and ASCII all give false;
                // only the kanji text gives true.
                Assert.False(host.Form.JchrCheck("ほうそう ニュース"));
                Assert.False(host.Form.JchrCheck("ﾆｭｰｽ"));
                Assert.False(host.Form.JchrCheck("News 12.mp3"));
                Assert.True(host.Form.JchrCheck("放送"));
            }
        }

        [Fact]
        public void TitleRulesReadSuffixesDatesAndEpisodeNumbers()
        {
            // Sets the thread's culture to ja-JP before the scan runs.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ja-JP");
            using (TestFolders folders = new TestFolders()) {
                // Each title has kanji, so each opens the dialog, and Cancel passes over it so the
                // scan goes on to the next.
                folders.Mp3("第3回 2014年3月15日放送分.mp3", "");
                folders.Mp3("2014.03.15更新.mp3", "");
                folders.Mp3("2014年5月号.mp3", "");
                using (FormHost host = new FormHost(folders, true)) {
                    List<string> readings = new List<string>();
                    host.AnswerSubForm = sub => { readings.Add(sub.textBox4.Text); return false; };
                    host.Click("scan_button");
                    // Sorted, because the scan order follows the file system.
                    readings.Sort();
                    // For example, 2014年5月号 reads 2014･05ごう: the year and month are joined by a
                    // half-width middle dot and the month is padded to two digits. A dotted date
                    // such as 2014.03.15 stays as it is.
                    Assert.Equal(new[] { "2014.03.15こうしん", "2014･05ごう", "だい3かい 2014･03･15ほうそうぶん" }, readings);
                }
            }
        }

        [Fact]
        public void TheDialogOpensWhenEitherReadingNeedsItAndCancelPassesOverTheEpisode()
        {
            using (TestFolders folders = new TestFolders()) {
                string episode = folders.Mp3("特集.mp3", "報道ラジオ");
                folders.Image("特集.png");
                // The title 特集 has a listed reading but the album does not, so the dialog opens
                // with textBox4 filled and textBox3 still in kanji.
                using (FormHost host = new FormHost(folders, true, "特集", "とくしゅう")) {
                    string album = null, title = null;
                    host.AnswerSubForm = sub => { album = sub.textBox3.Text; title = sub.textBox4.Text; return false; };
                    host.Click("scan_button");
                    Assert.Equal(new[] { "SubForm 報道ラジオ 特集", JobTests.End }, host.Messages);
                    Assert.Equal("報道ラジオ", album);
                    Assert.Equal("とくしゅう", title);
                    // Cancel writes nothing and shows no picture, even though 特集.png is in the
                    // picture folder.
                    Assert.Null(host.Field<PictureBox>("pictureBox").Image);
                }
                Assert.Null(TestFolders.Tag(episode).AlbumSort);
                Assert.Empty(TestFolders.Tag(episode).Pictures);
            }
        }

        [Fact]
        public void OnlyImageFilesMatchAndAFailedMatchWaitsForSkip()
        {
            using (TestFolders folders = new TestFolders()) {
                folders.Mp3("ep.mp3", "Show");
                folders.Image("ep.bmp");
                File.WriteAllText(Path.Combine(folders.Pictures, "ep.txt"), "");
                using (FormHost host = new FormHost(folders)) {
                    // Neither ep.bmp nor ep.txt counts as a match.
                    host.Click("scan_button");
                    Assert.Equal(new[] { JobTests.NoImage }, host.Messages);
                    string jfif = folders.Image("ep.JFIF");
                    // While the unmatched episode waits, Scan shows nothing new even with ep.JFIF
                    // now present. Skip ends the run, and the next Scan matches the upper-case
                    // JFIF file.
                    host.Click("scan_button");
                    Assert.Single(host.Messages);
                    host.Click("skip_button");
                    Assert.Equal(new[] { JobTests.NoImage, JobTests.End }, host.Messages);
                    host.Click("scan_button");
                    Assert.Equal(jfif, host.Field<string>("pctFile"));
                }
            }
        }

        [Fact]
        public void PasteStoresAJpgImageAsJpeg()
        {
            using (TestFolders folders = new TestFolders()) {
                string episode = folders.Mp3("ep.mp3", "Show");
                folders.Image("ep.jpg");
                using (FormHost host = new FormHost(folders)) {
                    host.Click("scan_button");
                    host.Click("paste_button");
                }
                TagLib.IPicture picture = TestFolders.Tag(episode).Pictures[0];
                Assert.Equal("image/jpeg", picture.MimeType);
                Assert.Equal(TagLib.PictureType.FrontCover, picture.Type);
                // 0xFF 0xD8 is the JPEG start-of-image marker, so the stored bytes are JPEG, not
                // only the MIME type.
                Assert.Equal(0xFF, picture.Data.Data[0]);
                Assert.Equal(0xD8, picture.Data.Data[1]);
            }
        }
    }
}
