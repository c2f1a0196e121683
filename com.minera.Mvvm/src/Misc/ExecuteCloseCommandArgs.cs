/*
 * Holds one mutable CancelClose flag, false by default, for code that handles a close command to
 * set.
 */
namespace com.minera.Mvvm.Misc
{
   public class ExecuteCloseCommandArgs
    {
       private bool _CancelClose;

       public ExecuteCloseCommandArgs()
       {

       }

       public bool CancelClose
       {
           get { return _CancelClose; }
           set { _CancelClose = value; }
       }
    }
}
