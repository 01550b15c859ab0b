/*
 * Holds an inspector-set array of assets and has no code of its own.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PluginManager : MonoBehaviour
{
    public Object[] folders;
}
