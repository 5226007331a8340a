// Stand-in for the device side of a Xamarin.Forms app on Android: the Android stand-in host
// (Android.StandIn.Host) installs the app and starts its launcher activity, whose pages are Forms pages on
// the headless platform. Nothing is drawn: Screen() prints the page in front (its named elements, list rows, labels,
// toolbar items, tabs and open dialogs) and Execute() acts on it as a person's touches would, so the app
// can be used from standard input (Drive) or from a test.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.Content;
using Android.StandIn;
using FormsPlatform;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public static class FormsHost
    {
        private static readonly HashSet<Cell> _Appeared = new HashSet<Cell>();
        private static string _PromptText;

        public static FormsApplicationActivity Activity => Host.Top as FormsApplicationActivity;

        /// <summary>Whether the app has ended (back from its first page, or it closed itself).</summary>
        public static bool Ended => Host.Ended;

        /// <summary>
        /// Installs the app of the assembly with its data in the folder, and starts its launcher
        /// activity as a tap on its icon does. A second start, once the app has ended, starts it again.
        /// </summary>
        public static void Start(Assembly app, string dataDirectory)
        {
            var launcher = app.GetTypes().First(type => type.GetCustomAttribute<global::Android.App.ActivityAttribute>()?.MainLauncher == true);
            _Appeared.Clear();
            // The dialogs of the app's earlier run went with it.
            foreach (var dialog in HeadlessForms.Dialogs)
                HeadlessForms.Close(dialog);
            Host.Start(typeof(global::Android.App.Application), launcher, dataDirectory);
        }

        /// <summary>Waits until the screen has stayed the same for a while (or a few seconds pass), and prints it.</summary>
        public static string WaitScreen(int quietMs = 400, int timeoutMs = 8000)
        {
            var until = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            string last = Screen();
            var since = DateTime.UtcNow;
            while (DateTime.UtcNow < until)
            {
                Thread.Sleep(100);
                var now = Screen();
                if (now != last)
                {
                    last = now;
                    since = DateTime.UtcNow;
                }
                else if ((DateTime.UtcNow - since).TotalMilliseconds >= quietMs)
                    break;
            }
            return last;
        }

        /// <summary>The page in front as text; the rows of its lists count as on screen.</summary>
        public static string Screen()
        {
            if (Ended)
                return "(the app has ended)\n";
            return OnUiThread(() =>
            {
                var text = new StringBuilder();
                var page = HeadlessForms.FrontPage;
                if (page == null)
                    return "(no page)\n";
                text.AppendLine("== " + page.GetType().Name + (string.IsNullOrEmpty(page.Title) ? "" : ": " + page.Title));
                if (page.Parent is TabbedPage tabs)
                    text.AppendLine("tabs: " + string.Join(" | ", tabs.Children.Select(t => (t == page ? "*" : "") + t.Title)));
                var toolbar = ToolbarItems(page).Select(ToolbarName).ToList();
                if (toolbar.Count > 0)
                    text.AppendLine("toolbar: " + string.Join(" | ", toolbar));
                foreach (var element in Elements(page))
                    Describe(element, text);
                foreach (var dialog in HeadlessForms.Dialogs)
                {
                    string typed = _PromptText ?? dialog.InitialText;
                    text.AppendLine("[dialog] " + dialog.Title + (dialog.Message == null ? "" : ": " + dialog.Message)
                        + (typed == null ? "" : " [" + typed + "]") + " -> " + string.Join(" | ", dialog.Buttons));
                }
                return text.ToString();
            });
        }

        private static void Describe(Element element, StringBuilder text)
        {
            if (element is VisualElement visual && !Visible(visual))
                return;
            string name = string.IsNullOrEmpty(element.StyleId) ? null : element.StyleId;
            switch (element)
            {
                case ListView list:
                    var cells = Cells(list);
                    text.AppendLine((name ?? "list") + " [list, " + cells.Count + " rows]");
                    for (int i = 0; i < cells.Count; i++)
                    {
                        text.AppendLine("  " + (i + 1) + ". " + Text(cells[i]));
                        // A row printed is a row on screen.
                        if (_Appeared.Add(cells[i]))
                            list.SendCellAppearing(cells[i]);
                    }
                    break;
                case Button button:
                    text.AppendLine((name ?? "button") + " [button] " + button.Text);
                    break;
                case Entry entry:
                    text.AppendLine((name ?? "entry") + " [entry] " + entry.Text);
                    break;
                case Picker picker:
                    text.AppendLine((name ?? "picker") + " [picker] " + (picker.SelectedIndex >= 0 && picker.SelectedIndex < PickerItems(picker).Count ? PickerItems(picker)[picker.SelectedIndex] : "") + " (" + string.Join(" | ", PickerItems(picker)) + ")");
                    break;
                case EntryCell entryCell:
                    text.AppendLine((name ?? "entry") + " [entry] " + entryCell.Label + ": " + entryCell.Text);
                    break;
                case SwitchCell switchCell:
                    text.AppendLine((name ?? "switch") + " [switch] " + switchCell.Text + ": " + (switchCell.On ? "on" : "off"));
                    break;
                case Label label when !string.IsNullOrEmpty(label.Text):
                    text.AppendLine((name == null ? "" : name + " ") + label.Text);
                    break;
                case ActivityIndicator indicator when indicator.IsRunning:
                    text.AppendLine("(loading)");
                    break;
            }
        }

        /// <summary>
        /// Does one command: tap NAME [ROW], type NAME TEXT, back, clip TEXT; a dialog's button is
        /// tapped by its text, and "type TEXT" fills an open prompt. Returns an error, or null.
        /// </summary>
        public static string Execute(string line)
        {
            var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return null;
            string rest = words.Length > 1 ? words[1] : "";
            switch (words[0])
            {
                case "tap": return Tap(rest);
                case "type": return Type(rest);
                case "back": return Back();
                case "clip":
                    // Copying in another app: this one goes to the background and comes back.
                    OnUiThread(() => Activity.HostLeaveAndReturn(() => ClipboardManager.SetText(rest)));
                    return null;
                default: return "unknown command " + words[0] + " (tap NAME [ROW], type NAME TEXT, back, clip TEXT, quit)";
            }
        }

        private static string Tap(string what)
        {
            var dialog = HeadlessForms.Dialogs.LastOrDefault();
            if (dialog != null)
            {
                var button = dialog.Buttons.FirstOrDefault(b => b == what) ?? dialog.Buttons.FirstOrDefault(b => b.StartsWith(what, StringComparison.OrdinalIgnoreCase));
                if (button == null)
                    return "the dialog has no button " + what;
                dialog.Answer(button, _PromptText ?? dialog.InitialText);
                _PromptText = null;
                return null;
            }
            return OnUiThread(() =>
            {
                var page = HeadlessForms.FrontPage;
                var words = what.Split(' ', 2);
                var element = Find(page, words[0]);
                if (element is VisualElement visual && !Visible(visual))
                    return words[0] + " is not on screen";
                switch (element)
                {
                    case Button button:
                        ((IButtonController)button).SendClicked();
                        return null;
                    case SwitchCell switchCell:
                        switchCell.On = !switchCell.On;
                        return null;
                    case ListView list:
                        var cells = Cells(list);
                        string row = words.Length > 1 ? words[1] : "";
                        int index = int.TryParse(row, out int number) ? number - 1 : cells.FindIndex(c => Text(c).StartsWith(row, StringComparison.OrdinalIgnoreCase));
                        if (index < 0 || index >= cells.Count)
                            return "no row " + row + " in " + words[0];
                        ((IListViewController)list).NotifyRowTapped(index, cells[index]);
                        return null;
                }
                var item = ToolbarItems(page).FirstOrDefault(t => ToolbarName(t) == what);
                if (item != null)
                {
                    ((IMenuItemController)item).Activate();
                    return null;
                }
                if (page.Parent is TabbedPage tabs && tabs.Children.FirstOrDefault(t => t.Title == what) is Page tab)
                {
                    tabs.CurrentPage = tab;
                    return null;
                }
                return element == null ? "nothing named " + what : "can't tap " + what;
            });
        }

        private static string Type(string what)
        {
            if (HeadlessForms.Dialogs.Length > 0)
            {
                _PromptText = what;
                return null;
            }
            var words = what.Split(' ', 2);
            string text = words.Length > 1 ? words[1] : "";
            return OnUiThread(() =>
            {
                switch (Find(HeadlessForms.FrontPage, words[0]))
                {
                    case Entry entry:
                        entry.Text = text;
                        entry.SendCompleted();
                        return null;
                    case EntryCell cell:
                        cell.Text = text;
                        cell.SendCompleted();
                        return null;
                    case Picker picker:
                        int index = PickerItems(picker).IndexOf(text);
                        if (index < 0)
                            return "no choice " + text;
                        picker.SelectedIndex = index;
                        return null;
                    case null:
                        return "nothing named " + words[0];
                    default:
                        return "can't type into " + words[0];
                }
            });
        }

        /// <summary>The back key: it closes an open dialog, else it goes to the activity.</summary>
        private static string Back()
        {
            var dialog = HeadlessForms.Dialogs.LastOrDefault();
            if (dialog != null)
            {
                dialog.Answer(dialog.Buttons.Length > 1 ? dialog.Buttons[1] : dialog.Buttons.FirstOrDefault());
                return null;
            }
            try
            {
                Host.Back();
            }
            catch (InvalidOperationException) when (Ended)
            {
                // The back key closed the app.
            }
            return null;
        }

        /// <summary>Prints the screen, then does what each line of the input says, until quit or the app ends.</summary>
        public static int Drive(TextReader input, TextWriter output)
        {
            output.Write(WaitScreen());
            string line;
            while (!Ended && (line = input.ReadLine()) != null)
            {
                if (line.Trim() == "quit")
                    break;
                var error = Execute(line);
                if (error != null)
                    output.WriteLine("! " + error);
                output.Write(WaitScreen());
            }
            return Host.Crash != null ? 1 : 0;
        }

        /// <summary>Runs the function on the UI thread; once the app has ended, nothing runs there.</summary>
        private static string OnUiThread(Func<string> function)
        {
            try
            {
                return Host.Run(function);
            }
            catch (InvalidOperationException) when (Ended)
            {
                return "(the app has ended)\n";
            }
        }

        private static void OnUiThread(Action action)
        {
            OnUiThread(() => { action(); return null; });
        }

        private static Element Find(Page page, string name)
        {
            // A list's rows hold named elements too (a header's buttons).
            return Elements(page).SelectMany(e => e is ListView list ? new[] { e }.Concat(Cells(list).SelectMany(Elements)) : new[] { e })
                .FirstOrDefault(e => e.StyleId == name);
        }

        private static IEnumerable<Element> Elements(Element element)
        {
            yield return element;
            if (element is ListView list)
            {
                // Its rows are printed with it; its header and footer stand below them.
                foreach (var e in new[] { list.HeaderElement, list.FooterElement }.Where(e => e != null).SelectMany(Elements))
                    yield return e;
                yield break;
            }
            if (element is ViewCell cell && cell.View != null)
                element = cell.View;
            if (element is TableView table)
                foreach (var c in table.Root.SelectMany(section => section))
                    foreach (var e in Elements(c))
                        yield return e;
            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
                foreach (var e in Elements(child))
                    yield return e;
        }

        private static IEnumerable<ToolbarItem> ToolbarItems(Page page)
        {
            for (Element e = page; e is Page p; e = e.Parent)
                foreach (var item in p.ToolbarItems)
                    yield return item;
        }

        private static string ToolbarName(ToolbarItem item)
        {
            if (!string.IsNullOrEmpty(item.Text))
                return item.Text;
            return item.IconImageSource is FileImageSource file ? Path.GetFileNameWithoutExtension(file.File) : "?";
        }

        private static IList<string> PickerItems(Picker picker)
        {
            return picker.ItemsSource?.Cast<object>().Select(o => o?.ToString()).ToList() ?? picker.Items;
        }

        private static List<Cell> Cells(ListView list)
        {
            return ((ITemplatedItemsView<Cell>)list).TemplatedItems.ToList();
        }

        /// <summary>A row as its template shows it: its visible texts, joined by spaces.</summary>
        private static string Text(Cell cell)
        {
            if (cell is TextCell textCell)
                return textCell.Text + (string.IsNullOrEmpty(textCell.Detail) ? "" : " - " + textCell.Detail);
            var texts = new List<string>();
            Collect(cell is ViewCell viewCell ? viewCell.View : null, texts);
            return string.Join(" ", texts);
        }

        private static void Collect(Element element, List<string> texts)
        {
            if (element == null || element is VisualElement v && !v.IsVisible)
                return;
            if (element is Label label && !string.IsNullOrEmpty(label.Text))
                texts.Add(label.Text);
            if (element is Button button && !string.IsNullOrEmpty(button.Text))
                texts.Add(button.Text);
            foreach (var child in ((IElementController)element).LogicalChildren)
                Collect(child, texts);
        }

        private static bool Visible(VisualElement element)
        {
            for (Element e = element; e != null && !(e is Page); e = e.Parent)
                if (e is VisualElement v && !v.IsVisible)
                    return false;
            return true;
        }
    }
}
