using System;
using System.IO;
using CaldaRa;
using CaldaRa.Configuration;
using CaldaRa.Setting;
using Xunit;

namespace B2WordIn.Tests
{
    public class SettingFileTests
    {
        [Fact]
        public void ConvertSettingComesBackEqualThroughObjectSerializer()
        {
            var setting = new ConvertSetting();
            setting.InitAll();
            setting.ConvertMode = 1;
            setting.OutDirectory = "out";
            setting.OptionSetting.GeneralSetting.LenUnit = SizeUnit.mm;
            setting.OptionSetting.GeneralSetting.WordRepTableList.Add("table.wr3");
            setting.OptionSetting.GeneralSetting.CommentSetting.Comment_Reference.FootNote_S = "<C N_注>";
            setting.OptionSetting.GeneralSetting.CommentSetting.Comment_Object.Math = false;
            string file = Path.Combine(TestUtil.NewDir(), "setting.b2w");

            new ObjectSerializer(setting).Serialize(file);
            var loaded = (ConvertSetting)new ObjectSerializer(new ConvertSetting()).Deserialize(file);

            Assert.True(loaded == setting, loaded.ToString());
            loaded.OptionSetting.GeneralSetting.CommentSetting.Comment_Object.Math = true;
            Assert.False(loaded == setting);
        }

        [Fact]
        public void EnvironmentSettingDefaultsWhenAbsentAndRoundTrips()
        {
            string saved = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", TestUtil.NewDir());
            try
            {
                EnvironmentSetting.LoadFromXmlFile();
                Assert.Equal(ListStyleIDType.Alphabet, EnvironmentSetting.Instance.ListStyleIDType);
                Assert.Equal(1, EnvironmentSetting.Instance.ListStyleIDDigitNum);
                Assert.False(EnvironmentSetting.Instance.IsOutputLog);

                EnvironmentSetting.Instance.ListStyleIDType = ListStyleIDType.FullSizeNumber;
                EnvironmentSetting.Instance.ListStyleIDDigitNum = 3;
                EnvironmentSetting.Instance.LogOutDir = "ログ";
                EnvironmentSetting.SaveToXmlFile();
                EnvironmentSetting.Instance.LogOutDir = "";
                EnvironmentSetting.LoadFromXmlFile();

                Assert.Equal(ListStyleIDType.FullSizeNumber, EnvironmentSetting.Instance.ListStyleIDType);
                Assert.Equal(3, EnvironmentSetting.Instance.ListStyleIDDigitNum);
                Assert.Equal("ログ", EnvironmentSetting.Instance.LogOutDir);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", saved);
                EnvironmentSetting.LoadFromXmlFile();
            }
        }
    }
}
