/*
 * Checks that EnvironmentSetting falls back to its defaults when XDG_CONFIG_HOME points at a new
 * empty folder. It then restores the variable and reloads, so later tests see the usual settings;
 * the shared collection keeps such tests from running in parallel.
 */
using System;
using CaldaRa;
using Xunit;

namespace B2WordIn.Tests
{
    [Collection("EnvironmentSetting")]
    public class SettingFileTests
    {
        [Fact]
        public void EnvironmentSettingDefaultsWhenAbsent()
        {
            string saved = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", TestUtil.NewDir());
            try
            {
                EnvironmentSetting.LoadFromXmlFile();
                Assert.Equal(ListStyleIDType.Alphabet, EnvironmentSetting.Instance.ListStyleIDType);
                Assert.Equal(1, EnvironmentSetting.Instance.ListStyleIDDigitNum);
                Assert.False(EnvironmentSetting.Instance.IsOutputLog);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", saved);
                EnvironmentSetting.LoadFromXmlFile();
            }
        }
    }
}
