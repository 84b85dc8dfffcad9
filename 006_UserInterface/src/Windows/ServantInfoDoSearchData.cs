/*
 * Holds a search type and a search value, both set in the constructor.
 */
namespace UserInterface.Windows
{
	public class ServantInfoDoSearchData
	{
		public string _search_type = "";
		public int _search_value = 0;
		public ServantInfoDoSearchData(string stype, int value) {
			_search_type = stype;
			_search_value = value;
		}
	}
}
