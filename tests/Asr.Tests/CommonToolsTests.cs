/*
 * Exercises the CommonTools libraries against the folders and files that TestHome.Prepare sets up:
 * hot-word lists, fuzzy pinyin codes, word-file cleaning, role names and filler removal,
 * error-code routing, machine and license codes, custom controls and a registry quota. Several
 * facts work on static singletons such as HotWord.Instance, CodeSentence.Instance and MicRoleName.
 * That shared state is why the assembly runs its tests one at a time. Controls are driven by
 * invoking their protected On handlers through reflection rather than by real input.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using CommonTools;
using CommonTools.Model;
using CommonTools.Provider;
using CommonTools.UserControl;
using CommonTools.UserControl.img;
using Microsoft.Win32;
using Xunit;

namespace Asr.Tests
{
    public class CommonToolsTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each fact, so Prepare runs before every
        /// test, not once per class.
        /// </summary>
        public CommonToolsTests()
        {
            TestHome.Prepare();
        }

        [Fact]
        public void HotWordListsLoadAddAndSaveTheUserFile()
        {
            HotWord words = HotWord.Instance;
            // The user list and the file list start out the same, so the file words are exactly
            // the user words here.
            Assert.Equal(new[] { "人民法院", "审判长" }, words.UserHotWord.WordList);
            Assert.Equal(new[] { "人民法院", "审判长" }, words.FileHotWord);

            // Adding 审判长 a second time leaves a single copy: the next assert expects only 合议庭
            // appended, after the existing words and in order.
            words.UserHotWord.Add(new List<string> { "合议庭", "审判长" });
            // Auto words appear in TempHotWord but not in FileHotWord, and AllHotWord is the file
            // words followed by the temp words.
            words.AutoHotWord.Add("借款合同");
            Assert.Equal(new[] { "人民法院", "审判长", "合议庭" }, words.FileHotWord);
            Assert.Equal(new[] { "借款合同" }, words.TempHotWord);
            Assert.Equal(new[] { "人民法院", "审判长", "合议庭", "借款合同" }, words.AllHotWord);

            // Clearing the auto words drops 借款合同 from AllHotWord, yet TempHotWord still holds it
            // afterwards.
            words.AutoHotWord.Clear();
            words.UserHotWord.Delete("人民法院");
            Assert.Equal(new[] { "审判长", "合议庭" }, words.AllHotWord);
            Assert.Equal(new[] { "借款合同" }, words.TempHotWord);

            // HotWord saves the file words when it is finalized.
            typeof(HotWord).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(words, null);
            Assert.Equal(new[] { "审判长", "合议庭" }, File.ReadAllLines(HotWordDefine.localHotWordTextPath));
        }

        [Fact]
        public void SentencesBecomeFuzzyPinyinCodes()
        {
            CodeSentence codes = CodeSentence.Instance;
            // Get gives the toneless syllable with a capital first letter, for example 中 gives
            // "Zhong".
            Assert.Equal("Zhong", PinYinCovert.Get('中'));
            // 谁 opens the Shui run, after Fo's one-character run.
            Assert.Equal("Shui", PinYinCovert.Get('谁'));
            // Get gives an empty string for 亍, but the sentence coder still codes it, as the next
            // assert shows.
            Assert.Equal("", PinYinCovert.Get('亍'));
            // A character outside GB2312's first level takes its reading from ChineseChar.
            Assert.Equal(codes.SentenceConvertToNormalCode("出"), codes.SentenceConvertToNormalCode("亍"));
            // A digit is coded like its Chinese numeral, so "2" and 二 give the same code.
            Assert.Equal(codes.SentenceConvertToNormalCode("二"), codes.SentenceConvertToNormalCode("2"));
            // Latin letters and punctuation add nothing, so "A," gives an empty code.
            Assert.Equal("", codes.SentenceConvertToNormalCode("A,"));
            // The polyphony coder reads 长 like 章, while the normal code of 长 differs, so the two
            // coders choose different readings of the same character.
            Assert.Equal(codes.SentenceConvertToNormalCode("章"), codes.SentenceConverToPolyphony("长"));
            Assert.NotEqual(codes.SentenceConvertToNormalCode("长"), codes.SentenceConverToPolyphony("长"));
            // The court table maps a code back to its word.
            Assert.Equal("教学楼", codes.GetCourHotWordTable()[codes.SentenceConvertToNormalCode("教学楼")]);
            Assert.Contains(codes.SentenceConvertToNormalCode("审判长"), codes.GetLocalHotWordTable().Keys);

            // Before the fuzzy pairs are set, 张 (zhang) and 脏 (zang) get different codes.
            Assert.NotEqual(codes.SentenceConvertToNormalCode("张"), codes.SentenceConvertToNormalCode("脏"));
            // Setting Z and ing as fuzzy makes z match zh and in match ing, so 张 and 脏 then share
            // a code, and so do 金 (jin) and 京 (jing).
            codes.ModifyCourHotWord(new List<string> { "Z", "ing" });
            Assert.Equal(codes.SentenceConvertToNormalCode("张"), codes.SentenceConvertToNormalCode("脏"));
            Assert.Equal(codes.SentenceConvertToNormalCode("金"), codes.SentenceConvertToNormalCode("京"));
        }

        [Fact]
        public void WordFileIsCleanedIntoDictionaryAndInvalidFiles()
        {
            string folder = Path.Combine(TestHome.SpeechAddIn, "court");
            Directory.CreateDirectory(folder);
            string source = Path.Combine(folder, "words.txt");
            // The source holds a word already used in the court table, a single character, a word
            // with a trailing Latin letter, a longer word and a run of 21 characters.
            File.WriteAllLines(source, new[] { "教学楼", "楼", "科技大厦二层", "教学楼B", new string('庭', 21) });

            var file = new CourHotWordFile(source);
            file.CodeHotWordDictionary();

            // Valid words are written as {"word"}, lines, in a different order from the source,
            // and 教学楼 appears in neither output file.
            Assert.Equal(new[] { "{\"教学楼B\"},", "{\"科技大厦二层\"}," }, File.ReadAllLines(Path.Combine(folder, "CourHotWordDictionary.txt")));
            // The one-character word and the 21-character word go to the invalid file, below a
            // header line.
            Assert.Equal(new[] { "####此为无效的热词", "楼", new string('庭', 21) }, File.ReadAllLines(Path.Combine(folder, "InvalidDictionary.txt")));
        }

        [Fact]
        public void RolesAreKeptInAllManAndFillerWordsAreRemoved()
        {
            Assert.True(MicRoleName.nameAndShortName.Count > 0);
            // The role names are saved to the all-man file joined by commas, in the dictionary's
            // key order.
            Assert.Equal(MicRoleName.nameAndShortName.Keys, File.ReadAllText(MicRoleName.allManPath).Split(','));

            List<string> changed = null;
            MicRoleName.allManNamesListChange_Event += names => changed = names;
            // A full-width comma, a line break and a trailing comma all split names, and the empty
            // entries are dropped, so the event receives three names.
            SetConfigHelper.SetWordAllManText("张三，李四," + Environment.NewLine + "王五,");
            Assert.Equal(new[] { "张三", "李四", "王五" }, changed);
            Assert.Equal("张三,李四,王五", GetConfigHelper.GetWordAllMainList());

            // The leading 嗯啊 and the punctuation are removed, while the 啊 inside the sentence is
            // kept.
            Assert.Equal("今天啊开庭", FilterWord.Instance.removeTone("嗯啊，今天啊开庭。"));
        }

        [Fact]
        public void ErrorCodesGoToSeriousOrInformationalHandlers()
        {
            var seen = new List<string>();
            // Code -5 goes to the serious handler with the microphone-not-inserted message, -4
            // goes to the informational handler with the voice-too-quiet message, and -7 reports
            // nothing.
            CommonTools.AsrErrorProvider.Instace.commonErrorHandle("", "-5", m => seen.Add("info " + m), m => seen.Add("serious " + m));
            CommonTools.AsrErrorProvider.Instace.commonErrorHandle("", "-4", m => seen.Add("info " + m), m => seen.Add("serious " + m));
            CommonTools.AsrErrorProvider.Instace.commonErrorHandle("", "-7", m => seen.Add("info " + m), m => seen.Add("serious " + m));
            Assert.Equal(new[] { "serious 麦克风没有插入，无法开启语音识别。", "info 说话声音过小。" }, seen);
            seen.Clear();
            // A code the handler does not list is reported with the engine's own message.
            CommonTools.AsrErrorProvider.Instace.commonErrorHandle("设备已切换", "-12", m => seen.Add("info " + m), m => seen.Add("serious " + m));
            Assert.Equal(new[] { "info 设备已切换" }, seen);

            seen.Clear();
            // The ErrorModel provider sends -6 and -1 to the serious handler and -2 to the
            // informational one, and it drops -7.
            foreach (string code in new[] { "-6", "-2", "-7", "-1" })
            {
                AsrProvider.Provider.AsrErrorProvider.Instace.commonErrorHandle(new AsrProvider.ErrorModel { ErrorCode = code }, e => seen.Add("info " + e.ErrorCode), e => seen.Add("serious " + e.ErrorCode));
            }
            Assert.Equal(new[] { "serious -6", "info -2", "serious -1" }, seen);
        }

        [Fact]
        public void MachineCodeFallsBackOffWindows()
        {
            // The expected code is three fixed parts joined with no separator, and off Windows
            // GetMachineCode must return exactly this string.
            string code = "BFEBFBFF000306C3" + "Hewlett-Packard;0A54h;CNG7200QDG" + "BFSHDCKHGKSAH";
            Assert.Equal(code, MachineCode.GetMachineCode());
            using (MD5 md5 = MD5.Create())
            {
                // The second hash is taken over the 16 raw bytes of the first digest, not over its
                // hex text, and the result is written as 32 lowercase hex digits.
                byte[] twice = md5.ComputeHash(md5.ComputeHash(Encoding.UTF8.GetBytes(code)));
                Assert.Equal(string.Concat(twice.Select(b => b.ToString("x2"))), LicenseControl.machineCode);
            }
        }

        /// <summary>
        /// The handler is looked up on Control itself, and invoking a virtual method through
        /// reflection still runs the control's override, so one lookup serves every control type.
        /// </summary>
        private class Pointer<T> where T : Control, new()
        {
            public readonly T Control = new T();

            public void Raise(string name, EventArgs args)
            {
                typeof(Control).GetMethod("On" + name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Control, new object[] { args });
            }
        }

        [Fact]
        public void ControlsDrawAndSwitchImagesWithThePointer()
        {
            // The close button shows btn_Close at rest, closeBlue while the pointer is over it,
            // and btn_Close again after the pointer leaves.
            var button = new Pointer<CT_ButtonBlueClose>();
            Assert.Same(BtnResource.btn_Close, button.Control.Image);
            button.Raise("MouseEnter", EventArgs.Empty);
            Assert.Same(BtnResource.closeBlue, button.Control.Image);
            button.Raise("MouseLeave", EventArgs.Empty);
            Assert.Same(BtnResource.btn_Close, button.Control.Image);

            var blue = new Pointer<CT_LableBlue>();
            Assert.Same(BtnResource.btnBlueDefult, blue.Control.Image);
            // The move has no button and no clicks, at point (1, 1), which is enough to switch the
            // label to its hover image.
            blue.Raise("MouseMove", new MouseEventArgs(MouseButtons.None, 0, 1, 1, 0));
            Assert.Same(BtnResource.btnBlueHover, blue.Control.Image);
            blue.Raise("MouseLeave", EventArgs.Empty);
            Assert.Same(BtnResource.btnBlueDefult, blue.Control.Image);

            var close = new Pointer<CT_LableClose>();
            // For this label, leaving sets closeBlue and a click sets closeRed, so its resting
            // image after a leave is blue, not btn_Close.
            close.Raise("MouseLeave", EventArgs.Empty);
            Assert.Same(BtnResource.closeBlue, close.Control.Image);
            close.Raise("Click", EventArgs.Empty);
            Assert.Same(BtnResource.closeRed, close.Control.Image);

            var white = new Pointer<CT_LableCloseWhite>();
            white.Raise("MouseEnter", EventArgs.Empty);
            Assert.Same(BtnResource.closeBlue, white.Control.Image);
            white.Raise("Click", EventArgs.Empty);
            Assert.Same(BtnResource.closeRed, white.Control.Image);
            white.Raise("MouseLeave", EventArgs.Empty);
            Assert.Same(BtnResource.btn_Close, white.Control.Image);

            // Drawing at the control's 81 by 27 size must not throw, and nothing about the pixels
            // is checked.
            using (var bitmap = new System.Drawing.Bitmap(81, 27))
            {
                button.Control.DrawToBitmap(bitmap, new System.Drawing.Rectangle(0, 0, 81, 27));
            }
        }

        [Fact]
        public void GdiHandleQuotaIsRaisedButNeverLowered()
        {
            const string path = "SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Windows";
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(path))
            {
                // A known starting quota of 10000 is written first, so the result depends only on
                // the two calls below.
                key.SetValue("GDIProcessHandleQuota", 10000);
            }
            Regedit.setGdiHandleVaule(15000);
            // The lower value of 12000 is ignored, so the quota stays at the 15000 set before it.
            Regedit.setGdiHandleVaule(12000);
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(path))
            {
                // The int is stored as a DWORD, so GetValue returns a boxed int that equals 15000.
                Assert.Equal(15000, key.GetValue("GDIProcessHandleQuota"));
            }
        }
    }
}
