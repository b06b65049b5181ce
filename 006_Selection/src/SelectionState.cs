/*
 * Serves as the base for the states of a RegionSelectionProvider: each state keeps the provider as
 * Context, and EnterState and LeaveState do nothing by default.
 */
using System.Windows;

namespace Selection
{
    public abstract class SelectionState
    {
        protected readonly RegionSelectionProvider Context;

        protected SelectionState(RegionSelectionProvider context)
        {
            Context = context;
        }

        public virtual void EnterState()
        {
        }

        public virtual void LeaveState()
        {
        }
    }
}
