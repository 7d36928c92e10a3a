/*
 * A WPF window that browses folders and lists their contents through a ModelFile set as its
 * DataContext, whose Path decides what the list shows. Path starts at the user's Documents folder
 * and changes when a tree node is selected, when a folder is chosen in the folder dialog, or when
 * a directory entry in the list is double-clicked. The drive tree fills lazily: each node gets a
 * placeholder child so it shows an expander, and that placeholder is swapped for real subfolders
 * on first expansion. Add closes the window only with a selection, while Close clears the
 * selection first.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;

using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Effects;
using System.Windows.Shapes;
using System.Windows.Controls;
namespace JustPlayer {
	/// <summary>
	/// Interaction logic for GLFilesSelect.xaml
	/// </summary>
	public partial class GLFilesSelect : Window {
		ModelFile model;
		public GLFilesSelect() {
			this.InitializeComponent();

			//绑定数据
			model = new ModelFile(this);
			this.DataContext = model;
			model.Path = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
			FileToIconConverter fic = this.Resources["fic"] as FileToIconConverter;
			fic.DefaultSize = 200;
			// Registered for the tunnelling preview event, so the double-click is seen before the
			// list items act on the mouse press.
			list.AddHandler(ListBox.PreviewMouseDownEvent, new MouseButtonEventHandler(list_MouseDown));
		}

		string selectedImagePath;
		public string SelectedImagePath {
			get { return selectedImagePath; }
			set { selectedImagePath = value; }
		}

		/// <summary>
		/// Null placeholder child: a node whose only child is this value has not been expanded yet.
		/// </summary>
		object dummyNode = null;
		private void Window_Loaded(object sender, RoutedEventArgs e) {
			string[] drives = Directory.GetLogicalDrives();
			foreach (string s in drives) {
				TreeViewItem ti = new TreeViewItem();
				ti.Header = s;
				ti.Tag = s;
				ti.FontWeight = FontWeights.Normal;
				ti.Items.Add(dummyNode);
				ti.Expanded += new RoutedEventHandler(folder_Expanded);
				foldersItem.Items.Add(ti);
			}
		}

		void folder_Expanded(object sender, RoutedEventArgs e) {
			TreeViewItem item = (TreeViewItem)sender;
			// Only the first expansion loads subfolders; later expansions keep the children
			// already built. A directory that cannot be read is left with no children, because the
			// exception is swallowed.
			if (item.Items.Count == 1 && item.Items[0] == dummyNode) {
				item.Items.Clear();
				try {
					foreach (string s in Directory.GetDirectories(item.Tag.ToString())) {
						TreeViewItem subitem = new TreeViewItem();
						// The header shows only the last path segment, e.g. "C:\Data\Music" gives
						// "Music", while Tag keeps the full path.
						subitem.Header = s.Substring(s.LastIndexOf("\\") + 1);
						subitem.Tag = s;
						subitem.FontWeight = FontWeights.Normal;
						subitem.Items.Add(dummyNode);
						subitem.Expanded += new RoutedEventHandler(folder_Expanded);
						item.Items.Add(subitem);
					}
				} catch (Exception) { }
			}
		}

		//文件填充
		private void foldersItem_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
			TreeView tree = (TreeView)sender;
			TreeViewItem temp = (TreeViewItem)tree.SelectedItem;
			if (temp == null) return;
			SelectedImagePath = "";
			string s = "";
			string separator = "";
			// Rebuilds the full path from the headers, walking up the parents. For "Music" under
			// "Data" under "C:\": "Music", then "Data\Music", then "C:\" + "" + "Data\Music". The
			// drive header already ends in a backslash, so its separator is reset to empty.
			while (true) {
				s = temp.Header.ToString();
				if (s.Contains("\\")) {
					separator = "";
				}
				SelectedImagePath = s + separator + SelectedImagePath;
				// Root items have the TreeView itself as parent, which ends the walk.
				if (temp.Parent.GetType().Equals(typeof(TreeView))) {
					break;
				} else {
					temp = (TreeViewItem)(temp.Parent);
					separator = "\\";
				}
			}
			model.Path = SelectedImagePath;
		}

		public void ClearCache() {
			FileToIconConverter fic = this.Resources["fic"] as FileToIconConverter;
			fic.ClearInstanceCache();
		}

		private void change_Click(object sender, RoutedEventArgs e) {
			var dialog = new System.Windows.Forms.FolderBrowserDialog();
			dialog.SelectedPath = model.Path;
			if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) model.Path = dialog.SelectedPath;
		}

		private void list_MouseDown(object sender, MouseButtonEventArgs e) {
			// Only a left double-click on a directory entry navigates into it; marking it handled
			// stops the list from processing the press further.
			if (e.ClickCount == 2 && e.LeftButton == MouseButtonState.Pressed) {
				if (list.SelectedValue is string) {
					var name = list.SelectedValue as string;
					if (Directory.Exists(name)) {
						model.Path = name;
						e.Handled = true;
					}
				}
			}
		}

		private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			this.DragMove();
		}

		private void btn_Add_Click(object sender, RoutedEventArgs e) {
			// With nothing selected, the window stays open.
			if (list.SelectedItems.Count > 0) {
				this.Close();
			}
		}

		private void btn_Close_Click(object sender, RoutedEventArgs e) {
			list.SelectedItem = null;
			this.Close();
		}
	}
}
