/*
 * Exposes the annotation settings launch commands to the ribbon through a shared Launcher, created
 * on first read of Annotate.Launchers. Launcher builds one command object per property at
 * construction and returns the same instance on every get. Bindings therefore keep a stable
 * command and receive its notifications. BalloonSettingsCommand opens the Balloon settings page of
 * the active document.
 */
using System;
using System.Windows.Input;

public class Launcher
{
    public ICommand DimSettings
    {
        get { return dimSettingsCommand; }
    }

    public ICommand BomSettings
    {
        get { return bomSettingsCommand; }
    }

    public ICommand BalloonSettings
    {
        get { return balloonSettingsCommand; }
    }

    /// <summary>
    /// The readonly fields are created once per Launcher, so each property getter returns the same
    /// object on every call.
    /// </summary>
    readonly DimSettingsCommand dimSettingsCommand = new DimSettingsCommand();
    readonly BomSettingsCommand bomSettingsCommand = new BomSettingsCommand();
    readonly BalloonSettingsCommand balloonSettingsCommand = new BalloonSettingsCommand();
}

public partial class BalloonSettingsCommand : ICommand
{
    public virtual event EventHandler CanExecuteChanged;


    private bool m_bCanExecute = true;

    void SetCanExecute(bool value)
    {
        if (m_bCanExecute != value)
        {
            m_bCanExecute = value;
            // The event is raised only when the flag changes value.
            raise_CanExecuteChanged(this, EventArgs.Empty);
        }
    }

    protected virtual void raise_CanExecuteChanged(object sender, EventArgs e)
    {
        EventHandler handler = CanExecuteChanged;
        handler?.Invoke(sender, e);
    }
    public virtual void Execute(object parameter)
    {
        // The active document is looked up on each click, so the page opens for whichever document
        // is current.
        Module1.OpenSettingsPage(Module1.GetActiveDocument(), "Balloon");
    }

    public virtual bool CanExecute(object parameter)
    {
        return m_bCanExecute;
    }
}

namespace Autodesk.AutoCADM.Interop.Ribbon
{
    public class Annotate
    {
        /// <summary>
        /// Stays null until the first read of Launchers, which creates the instance without
        /// locking.
        /// </summary>
        static Launcher m_launchers;

        public static Launcher Launchers
        {
            get
            {
                if (m_launchers == null)
                    m_launchers = new Launcher();
                return m_launchers;
            }
        }
    }
}
