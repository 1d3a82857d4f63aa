/*
 * Ribbon commands for the in-place editor tab, each an ICommand that forwards to a Module1 routine
 * acting on the document returned by Module1.GetActiveDocument(). Every class keeps its own
 * enabled flag, starting true, which CanExecute returns whatever the parameter is. SetCanExecute
 * changes the flag and raises CanExecuteChanged only when the value really differs, so bound
 * controls re-query without redundant notifications. Six value commands convert their parameter
 * through CommandUtil.GetParameterValue and Convert.ToInt32 before passing it on. Three of those
 * then raise a property change on AmNoteIPETab.Instance so that the tab's bound state refreshes
 * after the edit.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace Autodesk.AutoCADM.Interop.Ribbon
{
    /// <summary>
    /// Runs the adjust routine on the active document; Execute is virtual, so a subclass can
    /// replace the action while keeping the enable logic.
    /// </summary>
    public class AmNoteIPEAdjustCmd : ICommand
    {
        /// <summary>
        /// Enabled flag read by CanExecute and written by SetCanExecute; it starts true so the
        /// control is usable before any SetCanExecute call.
        /// </summary>
        bool mCanExecute = true;
        public event EventHandler CanExecuteChanged;
        protected virtual void raiseCanExecuteChanged(object sender, EventArgs e)
        {
            // Copying the delegate to a local means the null check and the invocation see the same
            // subscriber list, even if handlers are added or removed in between.
            var handler = CanExecuteChanged;
            if (null != handler)
                handler(sender, e);
        }
        public virtual void Execute(object parameter)
        {
            // The parameter is ignored; the target is whatever document
            // Module1.GetActiveDocument() returns at the moment of the click.
            Module1.DoAdjust(Module1.GetActiveDocument());
        }
        public virtual bool CanExecute(object parameter)
        {
            // Ignores the parameter, so enablement belongs to the command instance rather than to
            // any argument.
            return mCanExecute;
        }
        public void SetCanExecute(bool value)
        {
            // Equality guard: calling SetCanExecute(true) on an already enabled command raises
            // nothing, while a change from true to false notifies every listener once.
            if (mCanExecute != value)
            {
                mCanExecute = value;
                raiseCanExecuteChanged(this, EventArgs.Empty);
            }
        }
    }
    /// <summary>
    /// Same enable and notify pattern; Execute calls Module1.DoAddSubSymbol on the active document.
    /// </summary>
    public class AmNoteIPEAddSubSymbolCmd : ICommand
    {
        bool mCanExecute = true;
        public event EventHandler CanExecuteChanged;
        protected virtual void raiseCanExecuteChanged(object sender, EventArgs e)
        {
            var handler = CanExecuteChanged;
            if (null != handler)
                handler(sender, e);
        }
        public virtual void Execute(object parameter)
        {
            Module1.DoAddSubSymbol(Module1.GetActiveDocument());
        }
        public virtual bool CanExecute(object parameter)
        {
            return mCanExecute;
        }
        public void SetCanExecute(bool value)
        {
            if (mCanExecute != value)
            {
                mCanExecute = value;
                raiseCanExecuteChanged(this, EventArgs.Empty);
            }
        }
    }
    /// <summary>
    /// Same pattern; Execute calls Module1.DoRemoveSubSymbol on the active document.
    /// </summary>
    public class AmNoteIPERemoveSubSymbolCmd : ICommand
    {
        bool mCanExecute = true;
        public event EventHandler CanExecuteChanged;
        protected virtual void raiseCanExecuteChanged(object sender, EventArgs e)
        {
            var handler = CanExecuteChanged;
            if (null != handler)
                handler(sender, e);
        }
        public virtual void Execute(object parameter)
        {
            Module1.DoRemoveSubSymbol(Module1.GetActiveDocument());
        }
        public virtual bool CanExecute(object parameter)
        {
            return mCanExecute;
        }
        public void SetCanExecute(bool value)
        {
            if (mCanExecute != value)
            {
                mCanExecute = value;
                raiseCanExecuteChanged(this, EventArgs.Empty);
            }
        }
    }
    /// <summary>
    /// Same pattern; Execute steps to the previous sub-symbol through
    /// Module1.DoGoToPreviousSubSymbol.
    /// </summary>
    public class AmNoteIPEPrevSubSymbolCmd : ICommand
    {
        bool mCanExecute = true;
        public event EventHandler CanExecuteChanged;
        protected virtual void raiseCanExecuteChanged(object sender, EventArgs e)
        {
            var handler = CanExecuteChanged;
            if (null != handler)
                handler(sender, e);
        }
        public virtual void Execute(object parameter)
        {
            Module1.DoGoToPreviousSubSymbol(Module1.GetActiveDocument());
        }
        public virtual bool CanExecute(object parameter)
        {
            return mCanExecute;
        }
        public void SetCanExecute(bool value)
        {
            if (mCanExecute != value)
            {
                mCanExecute = value;
                raiseCanExecuteChanged(this, EventArgs.Empty);
            }
        }
    }
    /// <summary>
    /// Same pattern; Execute steps to the next sub-symbol through Module1.DoGoToNextSubSymbol.
    /// </summary>
    public class AmNoteIPENextSubSymbolCmd : ICommand
    {
        bool mCanExecute = true;
        public event EventHandler CanExecuteChanged;
        protected virtual void raiseCanExecuteChanged(object sender, EventArgs e)
        {
            var handler = CanExecuteChanged;
            if (null != handler)
                handler(sender, e);
        }
        public virtual void Execute(object parameter)
        {
            Module1.DoGoToNextSubSymbol(Module1.GetActiveDocument());
        }
        public virtual bool CanExecute(object parameter)
        {
            return mCanExecute;
        }
        public void SetCanExecute(bool value)
        {
            if (mCanExecute != value)
            {
                mCanExecute = value;
                raiseCanExecuteChanged(this, EventArgs.Empty);
            }
        }
    }
    /// <summary>
    /// Sets text justification from the command parameter, then tells the tab that its
    /// TextJustification property has changed.
    /// </summary>
    public class AmNoteIPETextJustificationCmd : ICommand
    {
        bool mCanExecute = true;
        public event EventHandler CanExecuteChanged;
        protected virtual void raiseCanExecuteChanged(object sender, EventArgs e)
        {
            var handler = CanExecuteChanged;
            if (null != handler)
                handler(sender, e);
        }
        public virtual void Execute(object parameter)
        {
            // Convert.ToInt32 turns a null result into 0 and throws FormatException for
            // non-numeric text, in both cases before Module1 is reached.
            int nValue = Convert.ToInt32(CommandUtil.GetParameterValue(parameter));
            Module1.DoSetTextJustification(Module1.GetActiveDocument(), nValue);
            // This is raised after the document change so that controls bound to TextJustification
            // read the new value; the string must match the tab's property name exactly.
            Ribbon.AmNoteIPETab.Instance.OnPropertyChanged("TextJustification");
        }
        public virtual bool CanExecute(object parameter)
        {
            return mCanExecute;
        }
        public void SetCanExecute(bool value)
        {
            if (mCanExecute != value)
            {
                mCanExecute = value;
                raiseCanExecuteChanged(this, EventArgs.Empty);
            }
        }
    }
    /// <summary>
    /// Same as the text justification command, but it calls DoSetLeaderJustification and notifies
    /// LeaderJustification.
    /// </summary>
    public class AmNoteIPELeaderJustificationCmd : ICommand
    {
        bool mCanExecute = true;
        public event EventHandler CanExecuteChanged;
        protected virtual void raiseCanExecuteChanged(object sender, EventArgs e)
        {
            var handler = CanExecuteChanged;
            if (null != handler)
                handler(sender, e);
        }
        public virtual void Execute(object parameter)
        {
            int nValue = Convert.ToInt32(CommandUtil.GetParameterValue(parameter));
            Module1.DoSetLeaderJustification(Module1.GetActiveDocument(), nValue);
            // Notifies the tab only after the leader change has been applied, so a binding re-read
            // sees the updated value.
            Ribbon.AmNoteIPETab.Instance.OnPropertyChanged("LeaderJustification");
        }
        public virtual bool CanExecute(object parameter)
        {
            return mCanExecute;
        }
        public void SetCanExecute(bool value)
        {
            if (mCanExecute != value)
            {
                mCanExecute = value;
                raiseCanExecuteChanged(this, EventArgs.Empty);
            }
        }
    }
    public partial class AmNoteIPEFlowAlignmentCmd : ICommand
    {
        /// <summary>
        /// Flag for the flow alignment command, which calls DoSetFlowAlignment and then raises
        /// FlowAlignment on the tab.
        /// </summary>
        bool mCanExecute = true;
        public event EventHandler CanExecuteChanged;
        protected virtual void raiseCanExecuteChanged(object sender, EventArgs e)
        {
            var handler = CanExecuteChanged;
            if (null != handler)
                handler(sender, e);
        }
        public virtual void Execute(object parameter)
        {
            int nValue = Convert.ToInt32(CommandUtil.GetParameterValue(parameter));
            Module1.DoSetFlowAlignment(Module1.GetActiveDocument(), nValue);
            Ribbon.AmNoteIPETab.Instance.OnPropertyChanged("FlowAlignment");
        }
        public virtual bool CanExecute(object parameter)
        {
            return mCanExecute;
        }
        public void SetCanExecute(bool value)
        {
            if (mCanExecute != value)
            {
                mCanExecute = value;
                raiseCanExecuteChanged(this, EventArgs.Empty);
            }
        }
    }
    /// <summary>
    /// Passes the converted integer to DoSetDimStyle; unlike the justification and flow commands,
    /// it raises no tab property change afterwards.
    /// </summary>
    public class AmNoteIPEDimStyleCmd : ICommand
    {
        bool mCanExecute = true;
        public event EventHandler CanExecuteChanged;
        protected virtual void raiseCanExecuteChanged(object sender, EventArgs e)
        {
            var handler = CanExecuteChanged;
            if (null != handler)
                handler(sender, e);
        }
        public virtual void Execute(object parameter)
        {
            int nValue = Convert.ToInt32(CommandUtil.GetParameterValue(parameter));
            Module1.DoSetDimStyle(Module1.GetActiveDocument(), nValue);
        }
        public virtual bool CanExecute(object parameter)
        {
            return mCanExecute;
        }
        public void SetCanExecute(bool value)
        {
            if (mCanExecute != value)
            {
                mCanExecute = value;
                raiseCanExecuteChanged(this, EventArgs.Empty);
            }
        }
    }
    /// <summary>
    /// Same conversion path as the dimension style command, feeding DoSetDecimalPrecision, with no
    /// tab notification.
    /// </summary>
    public class AmNoteIPEDecimalPrecisionCmd : ICommand
    {
        bool mCanExecute = true;
        public event EventHandler CanExecuteChanged;
        protected virtual void raiseCanExecuteChanged(object sender, EventArgs e)
        {
            var handler = CanExecuteChanged;
            if (null != handler)
                handler(sender, e);
        }
        public virtual void Execute(object parameter)
        {
            int nValue = Convert.ToInt32(CommandUtil.GetParameterValue(parameter));
            Module1.DoSetDecimalPrecision(Module1.GetActiveDocument(), nValue);
        }
        public virtual bool CanExecute(object parameter)
        {
            return mCanExecute;
        }
        public void SetCanExecute(bool value)
        {
            if (mCanExecute != value)
            {
                mCanExecute = value;
                raiseCanExecuteChanged(this, EventArgs.Empty);
            }
        }
    }
    /// <summary>
    /// Same conversion path, feeding DoSetFractionalPrecision, with no tab notification.
    /// </summary>
    public class AmNoteIPEFractionalPrecisionCmd : ICommand
    {
        bool mCanExecute = true;
        public event EventHandler CanExecuteChanged;
        protected virtual void raiseCanExecuteChanged(object sender, EventArgs e)
        {
            var handler = CanExecuteChanged;
            if (null != handler)
                handler(sender, e);
        }
        public virtual void Execute(object parameter)
        {
            int nValue = Convert.ToInt32(CommandUtil.GetParameterValue(parameter));
            Module1.DoSetFractionalPrecision(Module1.GetActiveDocument(), nValue);
        }
        public virtual bool CanExecute(object parameter)
        {
            return mCanExecute;
        }
        public void SetCanExecute(bool value)
        {
            if (mCanExecute != value)
            {
                mCanExecute = value;
                raiseCanExecuteChanged(this, EventArgs.Empty);
            }
        }
    }
    /// <summary>
    /// Opens find and replace on the active document; the parameter is ignored.
    /// </summary>
    public class AmNoteIPEFindReplaceCmd : ICommand
    {
        bool mCanExecute = true;
        public event EventHandler CanExecuteChanged;
        protected virtual void raiseCanExecuteChanged(object sender, EventArgs e)
        {
            var handler = CanExecuteChanged;
            if (null != handler)
                handler(sender, e);
        }
        public virtual void Execute(object parameter)
        {
            Module1.DoFindReplace(Module1.GetActiveDocument());
        }
        public virtual bool CanExecute(object parameter)
        {
            return mCanExecute;
        }
        public void SetCanExecute(bool value)
        {
            if (mCanExecute != value)
            {
                mCanExecute = value;
                raiseCanExecuteChanged(this, EventArgs.Empty);
            }
        }
    }
    /// <summary>
    /// Calls DoCloseIPE on the active document; its enabled flag is independent of the flags of all
    /// the other commands.
    /// </summary>
    public class AmNoteIPECloseCmd : ICommand
    {
        bool mCanExecute = true;
        public event EventHandler CanExecuteChanged;
        protected virtual void raiseCanExecuteChanged(object sender, EventArgs e)
        {
            var handler = CanExecuteChanged;
            if (null != handler)
                handler(sender, e);
        }
        public virtual void Execute(object parameter)
        {
            Module1.DoCloseIPE(Module1.GetActiveDocument());
        }
        public virtual bool CanExecute(object parameter)
        {
            return mCanExecute;
        }
        public void SetCanExecute(bool value)
        {
            if (mCanExecute != value)
            {
                mCanExecute = value;
                raiseCanExecuteChanged(this, EventArgs.Empty);
            }
        }
    }
}
