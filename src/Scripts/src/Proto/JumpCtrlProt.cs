/*
 * Declares jump_from, where None is zero and so the default value.
 */
using UnityEngine;

public enum jump_from
{
    None,
    Battle,
}
