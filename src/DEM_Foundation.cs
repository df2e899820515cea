#region Using Clauses

using System;
using System.Collections.Generic;

#endregion

namespace PRIRETIA.ACE.DEM.Foundation
{
    public abstract class DEMFoundationBase
    {
        #region Constructors

        /// <summary>
        /// Runs before the derived constructor body, so an instance stays listed even if that body
        /// later throws.
        /// </summary>
        public DEMFoundationBase()
        {
            lock (LockDemList)
            {
                DemList.Add(this);
            }
        }

        #endregion

        #region Generic DLL Management

        /// <summary>
        /// Strong references keep every module alive until UnloadAll clears the list.
        /// </summary>
        private static List<DEMFoundationBase> DemList = new List<DEMFoundationBase>();

        private static Object LockDemList = new Object();

        protected abstract void UnloadMe();

        /// <summary>
        /// Each module leaves the list before its UnloadMe runs, so one created meanwhile is unloaded
        /// in its turn, and an exception leaves listed only the modules not yet reached.
        /// </summary>
        public static void UnloadAll()
        {
            lock (LockDemList)
            {
                while (DemList.Count > 0)
                {
                    DEMFoundationBase demBase = DemList[0];
                    DemList.RemoveAt(0);
                    demBase.UnloadMe();
                }
            }
        }

        #endregion

    }

    public class RecoverableDEMException : ApplicationException
    {
        private static string DefaultExceptionString = "DEM Exception";

        #region Constructors

        public RecoverableDEMException()
            : base(DefaultExceptionString)
        {
        }

        public RecoverableDEMException(string message_)
            : base(message_)
        {
        }

        public RecoverableDEMException(string message_, Exception inner_)
            : base(message_, inner_)
        {
        }

        #endregion

    }

    public class UnrecoverableDEMException : ApplicationException
    {
        private static string DefaultExceptionString = "DEM Exception";

        #region Constructors

        public UnrecoverableDEMException()
            : base(DefaultExceptionString)
        {
        }

        public UnrecoverableDEMException(string message_)
            : base(message_)
        {
        }

        public UnrecoverableDEMException(string message_, Exception inner_)
            : base(message_, inner_)
        {
        }

        #endregion

    }

    // Interface that all DEMs must implement to be useable
    public interface IDEM
    {
        string Name { get; }
        IDEMI GetIDEMI(string demInterfaceName_);
    }

    // Base of every interface that a DEM hands out through GetIDEMI
    public interface IDEMI
    {
    }

}
