using Avalonia;
using Avalonia.Controls;
using Avalonia.Interactivity;
using Avalonia.Media;
using GsmConfigurator.ViewModels;
using System.Reactive.Subjects;
using Avalonia.Threading;
using System.Net.Sockets;
using System.Reactive;
using ReactiveUI;
using System.Timers;
using MsBox.Avalonia.Dto;
using MsBox.Avalonia.Models;
using MsBox.Avalonia;
using MsBox.Avalonia.Enums;
using Avalonia.Controls.ApplicationLifetimes;

namespace GsmConfigurator.Views
{
    public partial class GPageZeroView : UserControl
    {
        public GPageZeroView()
        {
            // Loads the markup; its bindings read from DataContext, which this constructor never
            // sets, so fields stay empty until one is assigned.
            InitializeComponent();
        }
    }
}
