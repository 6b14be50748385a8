using SankeyEditor;
using Xunit;

namespace Tests
{
	public class EditorUtilTests
	{
		[Fact]
		public void StoredPasswordDecryptsToItself()
		{
			string password = "Kennwort-\u00e4\u20ac1";
			Assert.Equal(password, Util.DecryptPassword(Util.EncryptPassword(password)));
		}
	}
}
