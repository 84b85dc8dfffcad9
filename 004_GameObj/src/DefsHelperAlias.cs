// The files of this part name the helpers of namespace GameData.DataDefs.DefsHelper as
// DefsHelper.X beside a `using GameData.DataDefs;`, which does not bring in a nested namespace.
global using DefsHelper = GameData.DataDefs.DefsHelper;
