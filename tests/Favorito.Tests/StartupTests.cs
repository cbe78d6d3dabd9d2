/*
 * Checks Favorito's start-up trial logic against the registry key and files that Session points
 * at. A fresh Session deletes the key, so the first test sees a first run that writes trial
 * defaults and data files. Expire instead backdates the install date and sets a refusal count to
 * reach the licence path. Tests where the program closes itself run Start alone and assert after
 * Run returns.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Xunit;

namespace Favorito.Tests
{
	public class StartupTests
	{
		[Fact]
		public void FirstRunWritesTheTrialDefaultsAndListsTheFavoritesFolder()
		{
			Session s = new Session();
			s.Run(() =>
			{
				s.Start();
				Assert.Equal(new[] { "Running Favorito for the first time...", "This is the Favorito Demo version. The trial period ends in 7 days." }, s.Messages);
				// The install date is stored as MM/dd/yyyy in the invariant culture, and batoy 1
				// with a refusal count of 0 is the starting state.
				Assert.Equal(DateTime.Now.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), Session.Value("FavoritoInstall"));
				Assert.Equal("demo", Session.Value("LicenseType"));
				Assert.Equal("1", Session.Value("batoy"));
				Assert.Equal("0", Session.Value("numtimeslicenseenterredwrong"));
				foreach (string file in new[] { "fvo.txt", "favoritos.txt", "fvolog.txt" })
				{
					Assert.True(File.Exists(Session.Msf + file), file);
				}
				Assert.StartsWith("Todays date is : ", File.ReadAllText(Session.Msf + "fvolog.txt"));
				Assert.Equal(s.Favorites, s.Get<System.Windows.Forms.TextBox>("txtCurrentFavoritesFolders").Text);
				Assert.Equal(new[] { "Amazon.url||", "BBC-News.url||", "BBC-Sport.url||", "Example.url||" }, s.Items("lstFavoritos").OrderBy(x => x));
				Assert.Equal("4", s.Get<System.Windows.Forms.TextBox>("txtNumFavoritos").Text);
				Assert.Equal(2, s.Items("lstFavoritoFolders").Length);
			});
		}

		[Fact]
		public void AnEndedTrialRefusesTheKeyOpensTheStoreCountsTheRefusalAndCloses()
		{
			Session s = new Session();
			Expire(0);
			// OK on the licence dialog refuses any key, so one refusal raises the count from 0 to
			// 1 while batoy stays 1; the store opens once and the form closes.
			s.Answers["License"] = license => Session.Press(license, "OK", "A. Person");
			s.Run(() => s.Start());
			Assert.Equal(new[] { "This is the Favorito Demo version and the trial period has ended! Now loading license screen...", Redirect }, s.Messages);
			Assert.Equal(new[] { "iexplore " + Session.StorePage }, s.Opened(1));
			Assert.Equal("1", Session.Value("numtimeslicenseenterredwrong"));
			Assert.Equal("1", Session.Value("batoy"));
			Assert.True(s.Form.IsDisposed);
		}

		[Fact]
		public void MoreThanFiveRefusalsSetBatoyToZeroAndLaterStartsGoToTheStoreAndEnd()
		{
			Session s = new Session();
			Expire(5);
			// With five refusals already recorded, a Cancel ends with batoy at 0.
			s.Answers["License"] = license => Session.Press(license, "Cancel");
			s.Run(() => s.Start());
			Assert.Equal("0", Session.Value("batoy"));
			Assert.True(s.Form.IsDisposed);

			// opened.txt is deleted so the second start's three store launches are counted from
			// zero.
			File.Delete("opened.txt");
			s.Messages.Clear();
			// On the next start the trial-ended notice no longer appears; three redirect notices
			// surround a wrong-password notice, and the program closes with batoy still 0.
			s.Run(() => s.Start());
			Assert.Equal(new[] { Redirect, Redirect, "Sorry you have enterred a wrong password. Please purchase Favorito from the Arctic Store.", Redirect }, s.Messages);
			Assert.Equal(3, s.Opened(3).Length);
			Assert.Equal("0", Session.Value("batoy"));
			Assert.True(s.Form.IsDisposed);
		}

		private const string Redirect = "Sorry you do not have a good license. Try re-enterring, or purchase from the Arctic Store, which we will redirect to you now...";

		/// <summary>
		/// Eight days back is past the seven-day trial; refusals becomes the stored count, for
		/// example 0 in the single-refusal test.
		/// </summary>
		private static void Expire(int refusals)
		{
			Registry.SetValue(Session.KeyName, "FavoritoInstall", DateTime.Now.AddDays(-8).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture));
			Registry.SetValue(Session.KeyName, "batoy", "1");
			Registry.SetValue(Session.KeyName, "numtimeslicenseenterredwrong", refusals.ToString());
		}
	}
}
