/*
 * Carries the options for sending an IPC Notify message: whether to start the target process when
 * it is not running, whether to start it hidden, whether to wait until the message is processed,
 * whether a process may notify itself, and the priority class for starting it.
 */
namespace SnagitCommonDotNet.Utilities
{
   /// <summary>
   /// Defines how the IPC message Notify should work
   /// </summary>
   public class SendIPCNotifyParameters
   {
      /// <summary>
      /// Start the process if it is not already running
      /// </summary>
      public bool StartProcessIfNotRunning
      {
         // Like every flag here, this is a plain auto-property that defaults to false, so a new
         // instance has every option off until a caller sets it.
         get; 
         set;
      }

      /// <summary>
      /// Wait for the message to appear and be processed
      /// </summary>
      public bool WaitForMessageToBeProcessed
      {
         get; 
         set;
      }

      /// <summary>
      /// Start the process hidden if it is not already running
      /// </summary>
      public bool StartProcessHidden
      {
         get; 
         set;
      }

      /// <summary>
      /// Allow notifications to self
      /// </summary>
      public bool AllowSameProcessNotification
      {
         get; 
         set;
      }

      /// <summary>
      /// The priority class to use when starting Snagit
      /// </summary>
      public PriorityClassOverride PriorityClassOverride { get; set; }
   }
}
