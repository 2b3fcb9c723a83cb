/*
 * Holds one string key and its string value; both start as null and are freely settable.
 */
namespace DrariVo
{
	public class TextPair
	{
		public string Key { get; set; }

		public string Value { get; set; }
	}
}
