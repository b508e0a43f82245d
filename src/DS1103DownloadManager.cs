/*
 * Stops a running real-time program on a DS1103 board by resetting its processor through the
 * platform's access layer, and takes all other download behaviour from PhsDownloadManager.
 */
using System;
using torneTec.PlatformManagement.PlatformObjects.DownloadManager;
using torneTec.InterfaceDefinitions.PlatformManagement.PlatformInterfaces;
using torneTec.InterfaceDefinitions.PlatformManagement;
using torneTec.InterfaceDefinitions.PlatformManagement.ClibAccess;
using torneTec.Common.MessageHandler.MessageWrapper;
using torneTec.PlatformManagement.PlatformObjects;
using torneTec.PlatformManagement.PlatformObjects.Messages;

namespace torneTec.PlatformManagement.Platforms
{
    public sealed class DS1103DownloadManager : PhsDownloadManager
    {
        public DS1103DownloadManager(IPNGLoader source, IPlatformObject platform, MessageWrapper msgWrapper, EventHandler<RtaLoadProgressEventArgs> progressEventHandler, IClibPlatformAccess platformAccess, IntPtr driverHandle)
            : base(source, platform, msgWrapper, progressEventHandler, platformAccess, driverHandle)
        {
        }

        /// <summary>
        /// Returns true when nothing was running or the reset succeeded. Returns false if the
        /// loader cannot be initialised or the access layer throws, and in the second case it
        /// submits a ClibError message carrying the DSP error code.
        /// </summary>
        public override bool StopRtp(IClibPlatformAccess platformAccess, IntPtr driverHandle)
        {
            bool result = false;

            if (this.IsRunning(platformAccess))
            {
                this.MessageWrapper.Submit(BasePlatformNG.NewMessageWithModuleName(new InfoResetting(this.OwnerPlatform.PoName),this.OwnerPlatform.PoName));

                // The access object is passed as a lambda, so ClibAccess is read when the loader
                // asks for it rather than at this point.
                if (this.Loader.InitLoader(driverHandle, () => { return platformAccess.ClibAccess; }))
                {
                    try
                    {
                        platformAccess.ClibAccess.LockBoard();
                        platformAccess.ClibAccess.ResetDSP();
                        result = true;
                    }
                    catch (ClibAccessException ex)
                    {
                        this.MessageWrapper.Submit(BasePlatformNG.NewMessageWithModuleName(new ClibError(ex.DspErrorCode), this.OwnerPlatform.PoName));
                    }
                    finally
                    {
                        // Runs on success and on ClibAccessException alike, and also if LockBoard
                        // itself threw; other exception types still propagate after the unlock.
                        platformAccess.ClibAccess.UnlockBoard();
                    }
                }
            }
            else
            {
                result = true;
            }

            return result;
        }
    }
}
