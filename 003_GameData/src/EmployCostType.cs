/*
 * Two employ cost kinds with explicit values: 0 free, 1 with a cost.
 */
using GameCommon;

public enum EmployCostType
{
    FreeEmploy = 0,
    CostEmploy = 1,
}
