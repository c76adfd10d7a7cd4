/*
 * Gives one shared instance that runs a command item in one of two ways, picked by
 * InfoCache.Cache.IsUseFreePid. When the flag is set, both RunCommand overloads hand the item to
 * FreePidCommandProcessor. Otherwise the first overload uses CommandProcessor and the second uses
 * AutoRunMulCmdInterface.
 */
using GARVENEX.CommonObject;
using System;

namespace GARVENEX.GARVENEXManager
{
    public class ECMInterface : IEcmInterface
    {
        /// <summary>
        /// Created on first read of EcmInstance and kept for the life of the process.
        /// </summary>
        private static IEcmInterface ecmInstance;
        private static object forlock=new object();
        public static IEcmInterface EcmInstance
        {
            get {
                // This first check skips the lock once the instance exists.
                if (ecmInstance == null)
                {
                    lock (forlock)
                    {
                        // Checked again under the lock so that two threads that both saw null do
                        // not build two instances.
                        if (ecmInstance == null)
                            ecmInstance = new ECMInterface();
                    }
                }

                return ecmInstance; 
            }
        }

        public void RunCommand(RunCommandItem runCommandItem, bool isErroredNeedItemChangeEvent)
        {
            try
            {
                // The flag is read on every call, so changing it affects the next command.
                if (InfoCache.Cache.IsUseFreePid)  
                        FreePidCommandProcessor.RunFreePidCommand(runCommandItem,  isErroredNeedItemChangeEvent);
                else
                    CommandProcessor.RunCommand(runCommandItem);
            }
            catch (TELSANOException telsaNoException)
            {
                throw telsaNoException;
            }
            catch (System.Exception ex)
            {
                throw ex;
            
            }

            
        }

        public void RunCommand(RunCommandItem runCommandItem,  AutoCmdEnum autoCmdEnum, bool isErroredNeedItemChangeEvent)
        {
            try
            {
                // The free-PID path ignores autoCmdEnum; only the other path uses it and the first
                // entry of Cmd.
                if (InfoCache.Cache.IsUseFreePid)
                    FreePidCommandProcessor.RunFreePidCommand(runCommandItem,  isErroredNeedItemChangeEvent);
                else
                    AutoRunMulCmdInterface.AutoCmdInstance.AutoRunMulCmd(runCommandItem, autoCmdEnum, runCommandItem.Cmd[0]);
              
            }
            catch (TELSANOException telsaNoException)
            {
                throw telsaNoException;
            }
            catch (System.Exception ex)
            {
                throw ex;
            
            }
            
        }
    }
}
