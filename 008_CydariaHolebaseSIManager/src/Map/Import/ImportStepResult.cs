/*
 * Result of one import step: whether it failed, whether it succeeded with warnings, and an
 * optional undo action that Execute queues for rollback. Instances are made only through the three
 * factory methods.
 */
using System;

namespace Cydaria.HolebaseSI.Manager.Map.Import
{
    public class ImportStepResult
    {
        private bool _failed;
        private Action _undo;

        /// <summary>
        /// The first argument becomes Failed.
        /// </summary>
        private ImportStepResult(bool cancel, Action undo)
        {
            _failed = cancel;
            _undo = undo;
        }

        private ImportStepResult(bool cancel, Action undo, bool warning)
            : this(cancel, undo)
        {
            Warning = warning;
        }

        public bool Warning { get; private set; }

        public bool Failed
        {
            get { return _failed; }
        }

        public Action Undo
        {
            get { return _undo; }
        }

        public static ImportStepResult Success(Action undo = null)
        {
            return new ImportStepResult(false, undo);
        }

        public static ImportStepResult SuccessWithWarnings(Action undo = null)
        {
            return new ImportStepResult(false, undo, true);
        }

        /// <summary>
        /// A failure can still carry an undo, which Execute registers before it stops.
        /// </summary>
        public static ImportStepResult Failure(Action undo = null)
        {
            return new ImportStepResult(true, undo);
        }
    }
}
