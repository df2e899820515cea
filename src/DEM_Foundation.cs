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
        /// UnloadMe runs under the lock, so creating a module inside it changes the list
        /// mid-enumeration and throws.
        /// </summary>
        public static void UnloadAll()
        {
            lock (LockDemList)
            {
                foreach (DEMFoundationBase demBase in DemList)
                {
                    demBase.UnloadMe();
                }
                // Reached only if every UnloadMe returns; an exception leaves all modules listed.
                DemList.Clear();
            }
        }

        #endregion

    }

    public class RecoverableDEMException : ApplicationException
    {
        private static string _DefaultExceptionString = "DEM Exception";

        #region Constructors

        public RecoverableDEMException()
            : base(_DefaultExceptionString)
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
