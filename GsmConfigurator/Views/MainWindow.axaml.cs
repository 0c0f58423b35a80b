/*
 * Keeps the main window's log scrolled to the bottom by scrolling its scroll viewer to the end
 * whenever the log text box's Text changes.
 */
using Avalonia.Controls;

namespace GsmConfigurator.Views;

public partial class MainWindow : Window
{
    private readonly ScrollViewer _scrollViewer;

    public MainWindow()
    {
        InitializeComponent();

        var logText = this.FindControl<TextBox>("LogText")!;
        logText.PropertyChanged += TextBoxPropertyChanged;
        _scrollViewer = this.FindControl<ScrollViewer>("LogScroll")!;
    }

    private void TextBoxPropertyChanged(object? sender, Avalonia.AvaloniaPropertyChangedEventArgs e)
    {
        // PropertyChanged fires for every property on the text box, so only Text changes trigger a
        // scroll.
        if (e.Property.Name == "Text")
        {
            _scrollViewer.ScrollToEnd();
        }
    }
}
