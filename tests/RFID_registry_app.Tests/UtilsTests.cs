/*
 * Checks how Utils packs text into 4-byte Block lists and reads it back, including where reading
 * stops.
 */
using System.Collections;
using System.Linq;
using Cathexis.IDBlue;
using Xunit;

namespace RFID_registry_app.Tests
{
	public class UtilsTests
	{
		[Fact]
		public void TextIsPackedIntoBlocksAndReadBack()
		{
			string text = new string('a', 200) + new string('b', 100);
			ArrayList lists = Utils.SplitAndCreateArrayList(text, 16);
			// 300 characters would need 75 blocks. The lists hold 16+16+16+15 = 63 blocks, that is
			// 252 characters, so only the first 252 come back.
			Assert.Equal(new[] { 16, 16, 16, 15 }, lists.Cast<ArrayList>().Select(l => l.Count));
			Assert.Equal(text.Substring(0, 252), string.Concat(lists.Cast<ArrayList>().Select(Utils.GetStringFromArrayList)));

			ArrayList blocks = Utils.CreateArrayListFromString("abcdef");
			// "abcdef" needs two blocks, and the second holds "ef" padded with zero bytes.
			Assert.Equal(new byte[] { (byte)'e', (byte)'f', 0, 0 }, ((Block)blocks[1]).Data);
			Assert.Equal("abcdef", Utils.GetStringFromArrayList(blocks));
		}

		[Fact]
		public void ReadingStopsAtTheFirstZeroByte()
		{
			ArrayList blocks = new ArrayList { new Block(new byte[] { (byte)'a', 0, (byte)'b', 0 }), new Block(new byte[] { (byte)'c', (byte)'d', (byte)'e', (byte)'f' }) };
			// Reading stops at the first zero byte, even though later blocks still hold text.
			Assert.Equal("a", Utils.GetStringFromArrayList(blocks));
			// "abcd" fills exactly one block with no zero byte after it, and it still reads back
			// whole.
			Assert.Equal("abcd", Utils.GetStringFromArrayList(Utils.CreateArrayListFromString("abcd")));
		}
	}
}
