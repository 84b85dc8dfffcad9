/*
 * Base for quick-buy panel elements. QuickBuyWindow keys each one by quickBuyType and passes
 * request data and prices through FillData and SetPrice, which do nothing here. ShowElement and
 * HideElement change active state only when needed.
 */
using UserInterface.Basis;

namespace UserInterface.Windows
{
    public class QuickBuyElementBase : UIDataSource
    {
        public QuickBuyElementType quickBuyType;

        public virtual void FillData(object[] dataArray)
        {
        }

        public virtual void SetPrice(int price)
        {
        }

        public virtual void ShowElement()
        {
            if (gameObject.activeSelf == false)
            {
                gameObject.SetActive(true);
            }
        }

        public virtual void HideElement()
        {
            if (gameObject.activeSelf == true)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
