/*
 * Empty base class that ClassicDanceControl, ShowDanceControl and SimpleDanceControl derive from.
 */
using UnityEngine;

public class BaseDanceEvent {
}
