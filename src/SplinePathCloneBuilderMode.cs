/*
 * Two modes, CloneIndividual and CloneGroup, for spline path clone building.
 */
using UnityEngine;

public enum SplinePathCloneBuilderMode
{
    CloneIndividual,
    CloneGroup,
}
