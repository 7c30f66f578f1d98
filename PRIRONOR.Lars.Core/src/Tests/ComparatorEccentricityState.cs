/*
 * Positions of a comparator eccentricity test in reading order, alternating between centre and
 * off-centre placements.
 */
namespace PRIRONOR.Lars.Core.Tests
{
    public enum ComparatorEccentricityState
    {
        Center1,
        First,
        Center2,
        Second,
        Center3,
        Third,
        Center4,
        Fourth,
        Center5
    }
}
