/*
 * Checks that SimpleCrypt reads back the strings, ints and floats it saves, stores them through
 * PlayerPrefs in a form other than the plain text, and returns the supplied or built-in defaults
 * for missing keys.
 */
using UnityEngine;
using Xunit;

public class SimpleCryptTests : GameTest
{
	[Fact]
	public void SavedValuesReadBackAndAreNotStoredPlain ()
	{
		SimpleCrypt.SetString ("name", "Tom");
		SimpleCrypt.SetInt ("gold", 1250);
		SimpleCrypt.SetFloat ("volume", 0.5f);
		Assert.Equal ("Tom", SimpleCrypt.GetString ("name"));
		Assert.Equal (1250, SimpleCrypt.GetInt ("gold"));
		Assert.Equal (0.5f, SimpleCrypt.GetFloat ("volume"));
		// Reading the raw PlayerPrefs string shows the stored form is not the plain "1250".
		Assert.NotEqual ("1250", PlayerPrefs.GetString ("gold"));
		Assert.StartsWith ("49", PlayerPrefs.GetString ("gold"));
	}

	[Fact]
	public void MissingKeysGiveTheDefaults ()
	{
		Assert.Equal (7, SimpleCrypt.GetInt ("missing", 7));
		Assert.Equal ("none", SimpleCrypt.GetString ("missing", "none"));
		Assert.Equal (2.5f, SimpleCrypt.GetFloat ("missing", 2.5f));
		// Without a supplied default, missing keys give 0 and an empty string.
		Assert.Equal (0, SimpleCrypt.GetInt ("missing"));
		Assert.Equal ("", SimpleCrypt.GetString ("missing"));
	}

	[Fact]
	public void AnEmptyStringIsStoredAndReadsAsZero ()
	{
		// An empty string is still a stored key, so reads return it instead of the default.
		SimpleCrypt.SetString ("empty", "");
		Assert.True (SimpleCrypt.HasKey ("empty"));
		Assert.Equal ("", SimpleCrypt.GetString ("empty", "default"));
		// An int read of the empty value gives 0, not the default of 5.
		Assert.Equal (0, SimpleCrypt.GetInt ("empty", 5));
	}
}
