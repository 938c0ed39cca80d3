/*
 * Exposes the serialized list itself, not a copy, so changes to Completed show at once.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Research
{
    /// <summary>The research objectives that are active.</summary>
    public class AssignmentHolder : ScriptableObject
    {
        [SerializeField]
        private List<Objective> objectives = new();

        public List<Objective> ActiveObjectives => objectives;
    }
}
