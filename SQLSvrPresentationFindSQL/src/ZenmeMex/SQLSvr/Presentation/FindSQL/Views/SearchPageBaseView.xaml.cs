/*
 * Code-behind for the search page's set list, exported to MEF as a non-shared ISearchPageBaseView.
 * Key, focus and button handlers start or end renaming of the selected SetDataModel through its
 * commands. Size-change handlers measure each search-name control's text, record it in
 * FAllSearchNameEditor and keep MaxSearchNameEditor on the widest one.
 * TryToSetAsMaxSearchNameEditor and ResetMaxSearchNameEditor call each other, clearing the maximum
 * when it shrinks or turns sentinel and rebuilding it from the recorded widths.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Linq;
using System.Collections.Generic;
using ZenmeMex.Common.Presentation;
using ZenmeMex.SQLSvr.Applications.FindSQL;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using System.Windows.Input;

namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Views
{
    [Export(typeof(ISearchPageBaseView))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal partial class SearchPageBaseView : UserControl, ISearchPageBaseView
    {
        /// <summary>
        /// Last measured text width of each name control seen, keyed by control; entries whose
        /// content is a sentinel are removed during a rebuild.
        /// </summary>
        private readonly Dictionary<ContentControl, double> FAllSearchNameEditor = new Dictionary<ContentControl, double>();

        static readonly DependencyProperty MaxSearchNameEditorProperty = DependencyProperty.Register("MaxSearchNameEditor",
                                                                                                     typeof(ContentControl),
                                                                                                     typeof(SearchPageBaseView));
        /// <summary>
        /// Null means no maximum is chosen, and the next offered control takes the slot.
        /// </summary>
        private ContentControl MaxSearchNameEditor
        {
            get { return (ContentControl)GetValue(MaxSearchNameEditorProperty); }
            set { SetValue(MaxSearchNameEditorProperty, value); }
        }

        [ImportingConstructor]
        public SearchPageBaseView()
        {
            InitializeComponent();

            // Unloading clears the maximum but leaves the recorded widths in place.
            this.Unloaded += SearchPageBaseView_Unloaded;
        }

        void SearchPageBaseView_Unloaded(object sender, RoutedEventArgs e)
        {
            MaxSearchNameEditor = null;
        }

        private void txtName_KeyUp_1(object sender, KeyEventArgs e)
        {
            // Return ends the rename through the selected set's HideRenameCommand; Escape only
            // undoes the box's last edit and leaves rename mode alone.
            if (e.Key == Key.Return)
            {
                var item = listSetItem.SelectedItem as SetDataModel;
                if (item != null)
                {
                    item.HideRenameCommand.Execute(item);
                }
            }
            else if (e.Key == Key.Escape)
            {
                //cancel rename here
                var item = sender as TextBox;
                if (item != null)
                {
                    item.Undo();
                }
            }
        }

        private void txtName_LostFocus_1(object sender, RoutedEventArgs e)
        {
            var item = sender as TextBox;
            // The sender must be a TextBox. Focus lost while the pointer is still over the box
            // keeps the rename open; otherwise the selected set's rename ends.
            if (!item.IsMouseOver)
            {
                var editingItem = listSetItem.SelectedItem as SetDataModel;
                if (editingItem != null)
                {
                    editingItem.HideRenameCommand.Execute(editingItem);
                }
            }
        }

        private void btnRename_Click_1(object sender, RoutedEventArgs e)
        {
            var item = listSetItem.SelectedItem as SetDataModel;
            if (item != null)
            {
                item.ShowRenameCommand.Execute(item);
            }
        }

        private void I_am_max_text_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Does work only when the current maximum's content has become a sentinel: that
            // maximum is then cleared and rebuilt from the recorded widths.
            if (MaxSearchNameEditor != null)
              ResetMaxSearchNameEditor();
        }

        private void btnViewSearch_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            var searchNameEditor = (ContentControl)sender;

            // Width comes from the control's text as drawn in its font, not from ActualWidth;
            // Content must be non-null.
            var width = MeasureString(searchNameEditor.Content.ToString(), searchNameEditor).Width;

            TryToSetAsMaxSearchNameEditor(searchNameEditor, width);
        }

        private void ProgressBarEdit_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var progressBarEdit = (FrameworkElement)sender;

            // Only a loaded bar that just became hidden triggers the relayout.
            if (progressBarEdit.IsLoaded && !(bool)e.NewValue)
            {
                //surely ActualWidth infos are not updated..
                listSetItem.Dispatcher.BeginInvoke(new Action(
                        () =>
                        {
                            // Runs later on the dispatcher: measuring with unlimited space and
                            // arranging at the desired size refreshes the ActualWidth values that
                            // TryToSetAsMaxSearchNameEditor compares.
                            listSetItem.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                            listSetItem.Arrange(new Rect(0,0, listSetItem.DesiredSize.Width, listSetItem.DesiredSize.Height));


                        }));
            }
        }

        private void ResetMaxSearchNameEditor()
        {
            if ((MaxSearchNameEditor != null) && (UIHelper.IsSentinelObject(MaxSearchNameEditor.Content)))
            {
                MaxSearchNameEditor = null;
            }
            if ((MaxSearchNameEditor == null) && (FAllSearchNameEditor.Count > 0))
            {
                // Offers every recorded control again; a sentinel entry is removed and index
                // stepped back so the loop reads the same position again. Example: widths A=80,
                // B=120, C=100 with ActualWidths in the same order: A takes the empty slot, B
                // replaces it as wider on both tests, C stays below B.
                for(var index = 0; index < FAllSearchNameEditor.Count; index++)
                {
                    var item = FAllSearchNameEditor.ElementAt(index);
                    if (UIHelper.IsSentinelObject(item.Key.Content))
                    {
                        FAllSearchNameEditor.Remove(item.Key);
                        index--;
                    }
                    else
                    {
                        TryToSetAsMaxSearchNameEditor(item.Key, item.Value);
                    }
                }
            }
        }

        private void TryToSetAsMaxSearchNameEditor(ContentControl aContentControl, double aContentControlWidth)
        {
            // An empty slot goes to the offered control unconditionally.
            if (MaxSearchNameEditor == null)
            {
                MaxSearchNameEditor = aContentControl;
            }
            else
            {
                if (MaxSearchNameEditor != aContentControl)
                {
                    // A different control wins only if it is wider both in ActualWidth and in text
                    // width, with the holder's text re-measured each time.
                    if (aContentControl.ActualWidth > MaxSearchNameEditor.ActualWidth)
                    {
                        if (aContentControlWidth >MeasureString(MaxSearchNameEditor.Content.ToString(), MaxSearchNameEditor).Width)
                        {
                            MaxSearchNameEditor = aContentControl;
                        }
                    }
                }
                else
                {
                    // Here the offered control is the holder; if its new width is below the
                    // recorded one, it gives up the slot, and the Reset call below rebuilds it.
                    if(FAllSearchNameEditor[aContentControl] > aContentControlWidth)
                    {
                        MaxSearchNameEditor = null;
                    }
                }
            }
            // Recording after the checks lets the shrink test read the previous width. Example:
            // holder recorded at 120, now 90: cleared, then stored as 90.
            FAllSearchNameEditor[aContentControl] = aContentControlWidth;

            ResetMaxSearchNameEditor();
        }

        /// <summary>
        /// Builds FormattedText with the control's font family, style, weight, stretch and size in
        /// the current UI culture; the black brush does not affect the size.
        /// </summary>
        private Size MeasureString(string aText, Control aControl)
        {
            //the size can be not the same from one screen to another one
            //thus we calculate a new size everytime we have a new max button editor.
            var formattedText = new FormattedText(
                                    aText,
                                    System.Globalization.CultureInfo.CurrentUICulture,
                                    FlowDirection.LeftToRight,
                                    new Typeface(aControl.FontFamily, aControl.FontStyle, aControl.FontWeight, aControl.FontStretch),
                                    aControl.FontSize,
                                    System.Windows.Media.Brushes.Black);
            return new Size(formattedText.Width, formattedText.Height);
        }
    }
}
