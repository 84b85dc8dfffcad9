/*
 * List row for a related fate servant; FillFateData fills its icon.
 */
using UnityEngine;
using UserInterface.Controls;
namespace UserInterface.Windows
{
      public class AtlasFateTemplate : UIListViewItem
      {
          public UIGridItem fateIcon = null;

      }
}
