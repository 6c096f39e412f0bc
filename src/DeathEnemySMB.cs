/*
 * Declares an animator state behaviour that adds no callbacks of its own.
 */
using UnityEngine;

public class DeathEnemySMB : StateMachineBehaviour
{
}
