/*
 * Drives the main Favorito window through its buttons, list boxes and menu items, covering
 * listing, searching, folder assignment, moving, deleting, folder creation, browsing and opening
 * links. Each test builds a fresh Session, which lays out four .url files and the News and Tech
 * subfolders, then runs its body on the Session's STA thread, where Start must come before any
 * click. Dialogs are answered by the Session timer and Messages collects the text of each notice,
 * so tests clear it after Start to drop the start-up notices. Favorites appear as name||index
 * strings, with an empty index when no folder is assigned.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Favorito.Tests
{
	public class JobTests
	{
		[Fact]
		public void ExtractListsTheFavoritesAndTheNumberedFoldersAndReindexKeepsThemNumbered()
		{
			Session s = new Session();
			s.Run(() =>
			{
				s.Start();
				// Digg.url and the Links folder are added after Start, so they only appear once
				// buttonXP10 and buttonXP9 rescan the folder.
				File.WriteAllText(Path.Combine(s.Favorites, "Digg.url"), "");
				Directory.CreateDirectory(Path.Combine(s.Favorites, "Links"));
				s.Click("buttonXP10");
				Assert.Equal(new[] { "Amazon.url||", "BBC-News.url||", "BBC-Sport.url||", "Digg.url||", "Example.url||" }, s.Items("lstFavoritos").OrderBy(x => x));
				Assert.Equal("5", s.Get<TextBox>("txtNumFavoritos").Text);
				s.Click("buttonXP9");
				AssertNumbered(s.Items("lstFavoritoFolders"), "Links", "News", "Tech");
				// buttonXP11 renumbers the folders, and the indexes must still run 0, 1, 2 in list
				// order.
				s.Click("buttonXP11");
				AssertNumbered(s.Items("lstFavoritoFolders"), "Links", "News", "Tech");
			});
		}

		[Fact]
		public void GoSelectsTheNextFavoriteThatStartsWithOrHoldsTheSearchText()
		{
			Session s = new Session();
			s.Run(() =>
			{
				s.Start();
				s.Messages.Clear();
				ListBox favorites = s.Get<ListBox>("lstFavoritos");
				s.Get<TextBox>("txtSearch").Text = "bbc";
				// Two presses of 'bbc' must land on both BBC entries, so the search carries on
				// past the current selection instead of restarting; sorting leaves open which one
				// comes first, and lowercase 'bbc' matching 'BBC' shows that case is ignored.
				s.Click("buttonXP2");
				string first = (string)favorites.SelectedItem;
				s.Click("buttonXP2");
				Assert.Equal(new[] { "BBC-News.url||", "BBC-Sport.url||" }, new[] { first, (string)favorites.SelectedItem }.OrderBy(x => x));
				// 'sport' sits inside the name rather than at its start, so the search matches on
				// containment as well.
				s.Get<TextBox>("txtSearch").Text = "sport";
				s.Click("buttonXP2");
				Assert.Equal("BBC-Sport.url||", favorites.SelectedItem);
				s.Get<TextBox>("txtSearch").Text = "-";
				s.Click("buttonXP2");
				first = (string)favorites.SelectedItem;
				s.Click("buttonXP2");
				Assert.Equal(new[] { "BBC-News.url||", "BBC-Sport.url||" }, new[] { first, (string)favorites.SelectedItem }.OrderBy(x => x));
				s.Get<TextBox>("txtSearch").Text = "zzz";
				s.Click("buttonXP2");
				// With no hit, the selection is cleared to -1 and exactly one notice appears.
				Assert.Equal(-1, favorites.SelectedIndex);
				Assert.Equal(new[] { "No Song found..." }, s.Messages);
			});
		}

		[Fact]
		public void AssignFolderTakesTheSelectedFolderOrTheTypedIndexAndSaveWritesBothFiles()
		{
			Session s = new Session();
			string shown = null;
			// The answer records the prefilled index before typing 7, so the test can check what
			// the popup showed.
			s.Answers["PopupFolderAssignment"] = popup =>
			{
				shown = popup.Controls.OfType<TextBox>().First().Text;
				Session.Press(popup, "OK", "7");
			};
			s.Run(() =>
			{
				s.Start();
				s.Messages.Clear();
				// With no favorite selected, the click only gives the 'Please select a favorito
				// first.' notice.
				s.Click("buttonXP6");
				string tech = s.Items("lstFavoritoFolders").First(f => f.StartsWith("Tech||"));
				s.Select("lstFavoritos", "Amazon.url||");
				s.Select("lstFavoritoFolders", tech);
				s.Click("buttonXP6");
				// When a folder is selected, its list index is appended after || with no popup;
				// otherwise the answer would have written 7.
				Assert.Contains("Amazon.url||" + s.Get<ListBox>("lstFavoritoFolders").SelectedIndex, s.Items("lstFavoritos"));
				s.Get<ListBox>("lstFavoritoFolders").SelectedIndex = -1;
				// tech.Substring(6) drops 'Tech||' and leaves the folder's index, which is what
				// the favorite now carries.
				s.Select("lstFavoritos", "Amazon.url||" + tech.Substring(6));
				// With no folder selected, the popup opens prefilled with the current index, and
				// the typed 7 replaces it.
				s.Click("buttonXP6");
				Assert.Equal(tech.Substring(6), shown);
				Assert.Contains("Amazon.url||7", s.Items("lstFavoritos"));
				// buttonXP7 writes each list line for line into favoritos.txt and fvo.txt under
				// Msf.
				s.Click("buttonXP7");
				Assert.Equal(new[] { "Please select a favorito first.", "Favorites & Favorites Folders Saved." }, s.Messages);
				Assert.Equal(s.Items("lstFavoritos"), File.ReadAllLines(Session.Msf + "favoritos.txt"));
				Assert.Equal(s.Items("lstFavoritoFolders"), File.ReadAllLines(Session.Msf + "fvo.txt"));
			});
		}

		[Fact]
		public void PerformMovesMovesEachAssignedFavoriteIntoItsFolderAndLeavesTheOthers()
		{
			Session s = new Session();
			// An older copy already sits in News, so moving BBC-News there must overwrite it;
			// moved holds the root copy's content, read before Start.
			File.WriteAllText(Path.Combine(s.Favorites, "News", "BBC-News.url"), "an older copy");
			string moved = File.ReadAllText(Path.Combine(s.Favorites, "BBC-News.url"));
			// Every popup gets 9, an index with no folder, so Example.url stays in place and a
			// notice names the index.
			s.Answers["PopupFolderAssignment"] = popup => Session.Press(popup, "OK", "9");
			s.Run(() =>
			{
				s.Start();
				s.Messages.Clear();
				s.Select("lstFavoritos", "Amazon.url||");
				s.Select("lstFavoritoFolders", s.Items("lstFavoritoFolders").First(f => f.StartsWith("Tech||")));
				s.Click("buttonXP6");
				s.Select("lstFavoritos", "BBC-News.url||");
				s.Select("lstFavoritoFolders", s.Items("lstFavoritoFolders").First(f => f.StartsWith("News||")));
				s.Click("buttonXP6");
				s.Get<ListBox>("lstFavoritoFolders").SelectedIndex = -1;
				s.Select("lstFavoritos", "Example.url||");
				s.Click("buttonXP6");
				// buttonXP8 performs the moves: Amazon into Tech and BBC-News over the older copy,
				// and both leave the list and the root folder.
				s.Click("buttonXP8");
				Assert.True(File.Exists(Path.Combine(s.Favorites, "Tech", "Amazon.url")));
				Assert.Equal(moved, File.ReadAllText(Path.Combine(s.Favorites, "News", "BBC-News.url")));
				Assert.Equal(new[] { "BBC-Sport.url||", "Example.url||" }, s.Items("lstFavoritos").OrderBy(x => x));
				Assert.Equal(new[] { "BBC-Sport.url", "Example.url" }, Directory.GetFiles(s.Favorites).Select(Path.GetFileName).OrderBy(x => x));
				Assert.Equal(2, s.Messages.Count(m => m.StartsWith("Successfully Moved ")));
				Assert.Contains("There is no assigned folder for index 9", s.Messages);
			});
		}

		[Fact]
		public void DeleteFavoriteRemovesTheSelectedFileOnly()
		{
			Session s = new Session();
			s.Run(() =>
			{
				s.Start();
				s.Messages.Clear();
				// With nothing selected, delete only warns, and all four files remain.
				s.Get<ListBox>("lstFavoritos").SelectedIndex = -1;
				s.Click("buttonXP4");
				Assert.Equal(4, Directory.GetFiles(s.Favorites).Length);
				s.Select("lstFavoritos", "Example.url||");
				s.Click("buttonXP4");
				Assert.Equal(new[] { "Please select a favorites first.", "Favorite Deleted." }, s.Messages);
				Assert.False(File.Exists(Path.Combine(s.Favorites, "Example.url")));
				Assert.Equal(new[] { "Amazon.url||", "BBC-News.url||", "BBC-Sport.url||" }, s.Items("lstFavoritos").OrderBy(x => x));
			});
		}

		[Fact]
		public void CreateFolderMakesTheTypedSubfolderAndNothingForAnEmptyName()
		{
			Session s = new Session();
			string typed = "";
			// typed is captured by the answer, so changing it between clicks changes what the
			// dialog receives; the first click submits an empty name and creates nothing.
			s.Answers["CreateNewFolder"] = dialog => Session.Press(dialog, "OK", typed);
			s.Run(() =>
			{
				s.Start();
				s.Click("btnCreateFolder");
				Assert.Equal(2, Directory.GetDirectories(s.Favorites).Length);
				typed = "Links";
				s.Click("btnCreateFolder");
				Assert.True(Directory.Exists(Path.Combine(s.Favorites, "Links")));
				// The new folder joins the list, and the indexes stay numbered from 0.
				AssertNumbered(s.Items("lstFavoritoFolders"), "Links", "News", "Tech");
			});
		}

		[Fact]
		public void MoveToFolderMovesTheFavoriteIntoTheChosenFolder()
		{
			Session s = new Session();
			string chosen = s.Favorites;
			// The browser window is answered by setting the form's FolderBrowserDialog path, then
			// pressing its OK.
			s.Answers["DialogForm"] = browser =>
			{
				s.Get<FolderBrowserDialog>("folderBrowserDialog1").SelectedPath = chosen;
				Session.Press(browser, "OK");
			};
			s.Run(() =>
			{
				s.Start();
				s.Select("lstFavoritos", "Amazon.url||");
				// Choosing the favorites folder itself leaves the file where it is; choosing News
				// then moves it and drops it from the list.
				s.Click("buttonXP13");
				Assert.True(File.Exists(Path.Combine(s.Favorites, "Amazon.url")));
				chosen = Path.Combine(s.Favorites, "News");
				s.Click("buttonXP13");
				Assert.True(File.Exists(Path.Combine(chosen, "Amazon.url")));
				Assert.False(File.Exists(Path.Combine(s.Favorites, "Amazon.url")));
				Assert.DoesNotContain("Amazon.url||", s.Items("lstFavoritos"));
			});
		}

		[Fact]
		public void BrowseDoubleClickAndBackChangeTheCurrentFolder()
		{
			Session s = new Session();
			File.WriteAllText(Path.Combine(s.Favorites, "News", "Reuters.url"), "");
			File.WriteAllText(Path.Combine(s.Favorites, "Tech", "Wired.url"), "");
			s.Answers["DialogForm"] = browser =>
			{
				s.Get<FolderBrowserDialog>("folderBrowserDialog1").SelectedPath = Path.Combine(s.Favorites, "Tech");
				Session.Press(browser, "OK");
			};
			s.Run(() =>
			{
				s.Start();
				TextBox current = s.Get<TextBox>("txtCurrentFavoritesFolders");
				// Double-clicking a folder entry makes that folder current and lists only its
				// favorites.
				s.DoubleClick("lstFavoritoFolders", Array.FindIndex(s.Items("lstFavoritoFolders"), f => f.StartsWith("News||")));
				Assert.Equal(Path.Combine(s.Favorites, "News"), current.Text);
				Assert.Equal(new[] { "Reuters.url||" }, s.Items("lstFavoritos"));
				// buttonXP3 returns to the favorites folder, which lists its four favorites again.
				s.Click("buttonXP3");
				Assert.Equal(s.Favorites, current.Text);
				Assert.Equal(4, s.Items("lstFavoritos").Length);
				// buttonXP12 takes the browser's choice, Tech, as the current folder, and
				// buttonXP10 then lists its one favorite.
				s.Click("buttonXP12");
				Assert.Equal(Path.Combine(s.Favorites, "Tech"), current.Text);
				s.Click("buttonXP10");
				Assert.Equal(new[] { "Wired.url||" }, s.Items("lstFavoritos"));
			});
		}

		[Fact]
		public void OpenUrlOpenCurrentAndPurchaseReachTheBrowserAndFileManager()
		{
			Session s = new Session();
			s.Run(() =>
			{
				s.Start();
				s.Select("lstFavoritos", "Amazon.url||");
				s.Click("buttonXP1");
				// Opened waits until that many lines are recorded, so each launch is in place
				// before the next action.
				s.Opened(1);
				s.DoubleClick("lstFavoritos", s.Get<ListBox>("lstFavoritos").SelectedIndex);
				s.Opened(2);
				s.Click("buttonXP5");
				s.Opened(3);
				s.Get<MenuItem>("menuItem5").PerformClick();
				string amazon = "iexplore " + Path.Combine(s.Favorites, "Amazon.url");
				// Opening a favorite by button or by double-click runs iexplore on the file's full
				// path, buttonXP5 opens the current folder in explorer.exe, and menuItem5 opens
				// the store page.
				Assert.Equal(new[] { amazon, amazon, "explorer.exe " + s.Favorites, "iexplore " + Session.StorePage }, s.Opened(4));
			});
		}

		[Fact]
		public void ExitThanksTheUserAndClosesTheProgram()
		{
			Session s = new Session();
			s.Run(() =>
			{
				s.Start();
				s.Messages.Clear();
				// menuItem2 shows one farewell notice, then the main form is disposed.
				s.Get<MenuItem>("menuItem2").PerformClick();
				Assert.Equal(new[] { "Thank you for using... Favorito...." }, s.Messages);
				Assert.True(s.Form.IsDisposed);
			});
		}

		/// <summary>
		/// Checks that the folder names before || match the expected set in any order, and that the
		/// suffixes run ||0, ||1, … in list order; for example Links||0, News||1, Tech||2 passes.
		/// </summary>
		private static void AssertNumbered(string[] folders, params string[] names)
		{
			Assert.Equal(names, folders.Select(f => f.Substring(0, f.IndexOf("||"))).OrderBy(x => x));
			Assert.Equal(Enumerable.Range(0, folders.Length).Select(i => "||" + i), folders.Select(f => f.Substring(f.IndexOf("||"))));
		}
	}
}
