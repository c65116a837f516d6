/*
 * Inherits all behaviour from Ladder and adds no members of its own.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Ladder2 : Ladder
{

}
