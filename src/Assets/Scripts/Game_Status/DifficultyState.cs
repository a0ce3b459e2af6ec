/*
 * Mission rule for each level; the order matches CurrentLevelIndex 0 to 9 as set by level
 * selection.
 */
using UnityEngine;

public enum DifficultyState {
    Kill,
    KillWithoutZoom,
    KillWithZoom,
    KillWhileRunning,
    KillUsingHeadshot,
    KillInTime,
    KillWithBullets,
    KillWithBulletsUsingHeadshot,
    KillInTimeUsingHeadshot,
    KillUsingHeadshotConstraint
}
