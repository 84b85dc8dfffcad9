/*
 * Four states take implicit values 0 to 3, so reordering changes them.
 */
namespace UserInterface.Windows
{
   public enum EmperorTaskType
    {
       RECIVED,
       UNOPEN,            
       MOVETARGET,         
       COMPLETED,
       
    }
}
