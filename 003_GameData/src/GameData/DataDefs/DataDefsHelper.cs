/*
 * Declares an empty helper class in the data-definitions namespace.
 */
namespace GameData.DataDefs
{
    class DataDefsHelper
    {
    }
}
