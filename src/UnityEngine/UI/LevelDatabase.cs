/*
 * Holds level definitions in a ScriptableObject asset and rates a level's recorded mark, read from
 * Variables.Marks by ID, against its reference mark, with a lower mark earning more stars.
 */
using UnityEngine;

namespace UnityEngine.UI
{
    [System.Serializable]
    public class LevelInfo
    {
        public int ID;
        public int Planta;
        public int Nivel;
        public float MarkRef;
        public int Ganancia;
        public bool Consejo;
        public int PrecioConsejo;

        /// <summary>
        /// With MarkRef 10, a mark of 14 gives 3 stars, 18 gives 2, 25 gives 1, and 0, meaning no
        /// mark, gives 0. ID must be a valid index into Variables.Marks.
        /// </summary>
        public int GetStars()
        {
            if (global::Variables.Marks[ID] <= MarkRef*1.5f && global::Variables.Marks[ID] != 0) { return 3; }
            if (global::Variables.Marks[ID] <= MarkRef * 2f && global::Variables.Marks[ID] != 0) { return 2; }
            if (global::Variables.Marks[ID] > 0) { return 1; }
            return 0;
        }
    }

    public class LevelDatabase : ScriptableObject
    {
        public LevelInfo[] levels;

        public LevelInfo Get(int index)
        {
            return levels[index];
        }

        /// <summary>
        /// A linear search that returns the first match or null, whereas Get indexes by position
        /// and throws when the index is out of range.
        /// </summary>
        public LevelInfo GetByID(int ID)
        {
            for (int i = 0; i < levels.Length; i++)
            {
                if (levels[i].ID == ID)
                {
                    return levels[i];
                }
            }
            return null;
        }

        public int GetLength()
        {
            return levels.Length;
        }
    }
}
