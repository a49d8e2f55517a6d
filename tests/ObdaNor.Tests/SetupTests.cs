using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ObdaNor.Tests
{
    public class SetupTests
    {
        [Fact]
        public void TiniWritesAKeyAndReadsItBackAndAMissingKeyGivesTheDefault()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ini");
            try
            {
                using (TINI tini = new TINI(path))
                {
                    tini.setKeyValue("location", "X1", "120");
                    tini.setKeyValue("location", "DefaultON", "1");
                    tini.setKeyValue("location", "X1", "130");
                    Assert.Equal("130", tini.getKeyValue("location", "X1"));
                    Assert.Equal("1", tini.getKeyValue("LOCATION", "defaulton"));
                    Assert.Equal("", tini.getKeyValue("location", "Y1"));
                    Assert.Equal("7", tini.getKeyValue("other", "X1", "7"));
                }
                Assert.Equal(new[] { "[location]", "X1=130", "DefaultON=1" }, File.ReadAllLines(path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void AboutShowsTheFirmwareValueAndTheEnglishTexts()
        {
            SP3.AllLanguageSetting = "ObdaNor.Res.LangStr.en";
            typeof(SP3).GetNestedType("Global", BindingFlags.NonPublic)
                .GetField("fwstring").SetValue(null, "A :1.2.3_V4     B :5.6_V2");
            using (About_Dlg about = new About_Dlg())
            {
                Assert.Equal("A :1.2.3_V4     B :5.6_V2", about.Controls.Find("Label_Company", true)[0].Text);
                Assert.Equal("About the Touch Driver", about.Text);
                Assert.Equal("OK", about.btn_OK.Text);
            }
        }

        [Fact]
        public void PreviewFillsItsButtonsFromTheLanguageTable()
        {
            SP3.AllLanguageSetting = "ObdaNor.Res.LangStr.en";
            using (PreviewForm preview = new PreviewForm())
            {
                Assert.Equal("Detect", preview.Msg_Detect.Text);
                Assert.Equal("Exit", preview.btn_Exit.Text);
                Assert.StartsWith("a.Light interference on the whiteboard:", preview.richTextBox_Warrning.Text);
            }
        }
    }
}
