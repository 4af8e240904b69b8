// Stand-in for NUnit 2's Assertion class, which no served NUnit still has:
// each call hands on to NUnit 3's Assert.
namespace NUnit.Framework
{
	/// <summary>
	/// NUnit 2's assertions, as the tests call them.
	/// </summary>
	public static class Assertion
	{
		public static void Assert(bool condition)
		{
			NUnit.Framework.Assert.IsTrue(condition);
		}

		public static void Assert(string message, bool condition)
		{
			NUnit.Framework.Assert.IsTrue(condition, message);
		}

		public static void AssertEquals(object expected, object actual)
		{
			NUnit.Framework.Assert.AreEqual(expected, actual);
		}

		public static void AssertEquals(string message, object expected, object actual)
		{
			NUnit.Framework.Assert.AreEqual(expected, actual, message);
		}

		public static void Fail(string message)
		{
			NUnit.Framework.Assert.Fail(message);
		}
	}
}
