// Stand-in for the maker's control library: a host that, while open, lays its dialog over the area
// it covers and dims what lies below.
using System;
using System.Windows.Input;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.Templates;
using Avalonia.Layout;
using Avalonia.Media;
using Avalonia.Threading;
using CommunityToolkit.Mvvm.Input;

namespace Solribex.Apresentacao.Avalonia.PopUp.DialogHostComp;

public class DialogOpenedEventArgs : EventArgs
{
}

public class DialogClosingEventArgs : EventArgs
{
}

public class DialogHost : Panel
{
    public static readonly StyledProperty<IDataTemplate?> DialogContentTemplateProperty =
        AvaloniaProperty.Register<DialogHost, IDataTemplate?>(nameof(DialogContentTemplate));
    public static readonly StyledProperty<object?> DialogContentProperty =
        AvaloniaProperty.Register<DialogHost, object?>(nameof(DialogContent));
    public static readonly StyledProperty<string?> IdentifierProperty =
        AvaloniaProperty.Register<DialogHost, string?>(nameof(Identifier));
    public static readonly DirectProperty<DialogHost, bool> IsDialogOpenProperty =
        AvaloniaProperty.RegisterDirect<DialogHost, bool>(nameof(IsDialogOpen), o => o.IsDialogOpen);
    public static readonly DirectProperty<DialogHost, ICommand> OpenDialogCommandProperty =
        AvaloniaProperty.RegisterDirect<DialogHost, ICommand>(nameof(OpenDialogCommand), o => o.OpenDialogCommand);
    public static readonly DirectProperty<DialogHost, ICommand> CloseDialogCommandProperty =
        AvaloniaProperty.RegisterDirect<DialogHost, ICommand>(nameof(CloseDialogCommand), o => o.CloseDialogCommand);

    private bool _isDialogOpen;
    private ContentControl? _apresentador;

    public DialogHost()
    {
        IsVisible = false;
        OpenDialogCommand = new RelayCommand(Abrir);
        CloseDialogCommand = new RelayCommand(Fechar);
    }

    public event EventHandler<DialogOpenedEventArgs>? DialogOpened;

    public event EventHandler<DialogClosingEventArgs>? DialogClosing;

    public IDataTemplate? DialogContentTemplate
    {
        get => GetValue(DialogContentTemplateProperty);
        set => SetValue(DialogContentTemplateProperty, value);
    }

    public object? DialogContent
    {
        get => GetValue(DialogContentProperty);
        set => SetValue(DialogContentProperty, value);
    }

    public string? Identifier { get => GetValue(IdentifierProperty); set => SetValue(IdentifierProperty, value); }

    public bool IsDialogOpen
    {
        get => _isDialogOpen;
        private set => SetAndRaise(IsDialogOpenProperty, ref _isDialogOpen, value);
    }

    public ICommand OpenDialogCommand { get; }

    public ICommand CloseDialogCommand { get; }

    private void Abrir()
    {
        if (IsDialogOpen)
        {
            return;
        }
        Esvaziar();
        // The template builds new controls on every opening; DialogContent, when it is a control
        // and no template is given, is shown itself.
        var dialogo = DialogContentTemplate?.Build(DialogContent) ?? DialogContent as Control;
        if (dialogo != null && DialogContentTemplate != null && DialogContent != null)
        {
            dialogo.DataContext = DialogContent;
        }
        _apresentador = new ContentControl
        {
            Content = dialogo,
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center
        };
        Children.Add(new Border { Background = new SolidColorBrush(Colors.Black, 0.6d), Child = _apresentador });
        IsVisible = true;
        IsDialogOpen = true;
        DialogOpened?.Invoke(this, new DialogOpenedEventArgs());
    }

    private void Fechar()
    {
        if (!IsDialogOpen)
        {
            return;
        }
        DialogClosing?.Invoke(this, new DialogClosingEventArgs());
        IsDialogOpen = false;
        IsVisible = false;
        // The dialog leaves the tree once the input that closed it is handled, as a closing dialog
        // stays until its close ends: a tap on the button that closed it still reaches the button.
        Dispatcher.UIThread.Post(() =>
        {
            if (!IsDialogOpen)
            {
                Esvaziar();
            }
        });
    }

    /// <summary>
    /// Lets a dialog content that is a control be shown again on the next opening.
    /// </summary>
    private void Esvaziar()
    {
        if (_apresentador != null)
        {
            _apresentador.Content = null;
        }
        Children.Clear();
    }
}
