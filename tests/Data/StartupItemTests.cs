using StartupConstants;
using Xunit;

namespace DrariVo.Tests.Data
{
    public class StartupItemTests
    {
        private static StartupConstants.Constants.StartupItem Item(string name, string command, string registryPath, string locationPath)
        {
            var item = new StartupConstants.Constants.StartupItem { Item = name };
            item.SetCommand(command);
            item.SetRegistryPath(registryPath);
            item.SetLocationPath(locationPath);
            return item;
        }

        [Fact]
        public void A_disabled_copy_matches_the_listed_item_by_name_command_and_its_backup_path()
        {
            var listed = Item("Tool", "c:\\tool.exe", "C:\\Startup", "");
            var disabledCopy = Item("Tool", "c:\\tool.exe", "", "c:\\startup");

            Assert.True(listed.Equals(disabledCopy));
            Assert.Equal(listed.GetHashCode(), disabledCopy.GetHashCode());
            Assert.False(listed.Equals(Item("Tool", "c:\\other.exe", "", "c:\\startup")));
            Assert.False(listed.Equals(Item("Tool", "c:\\tool.exe", "", "d:\\startup")));
            Assert.False(listed.Equals("Tool"));
        }
    }
}
