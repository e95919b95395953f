/*
 * Forwards Generate to the leaf generator, ignoring its int argument.
 */
using UnityEngine;

public class EnemyStateMachine : MonoBehaviour {

    public LeaveGenerator leaves;

    void Generate(int value)
    {
        leaves.Generate();
    }
}
