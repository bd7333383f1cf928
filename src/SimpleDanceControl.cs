/*
 * Derives from BaseDanceEvent and adds no fields or methods of its own.
 */
using UnityEngine;

public class SimpleDanceControl : BaseDanceEvent {
}
