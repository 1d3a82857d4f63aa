/*
 * Ribbon command that opens the active document's "Dimension" settings page; Execute ignores its
 * parameter. CanExecute reports a flag that starts true and changes only through the private
 * SetCanExecute, which raises CanExecuteChanged only when the value actually changes.
 */
using System;
using System.Windows.Input;

public class DimSettingsCommand : ICommand
{
    private bool m_bCanExecute = true;

    public virtual event EventHandler CanExecuteChanged;

    protected virtual void raise_CanExecuteChanged(object sender, EventArgs e)
    {
        EventHandler eventHandler = CanExecuteChanged;
        eventHandler?.Invoke(sender, e);
    }

    public virtual void Execute(object parameter)
    {
        Module1.OpenSettingsPage(Module1.GetActiveDocument(), "Dimension");
    }

    public virtual bool CanExecute(object parameter)
    {
        return m_bCanExecute;
    }

    private void SetCanExecute(bool value)
    {
        if (m_bCanExecute != value)
        {
            m_bCanExecute = value;
            raise_CanExecuteChanged(this, EventArgs.Empty);
        }
    }
}
