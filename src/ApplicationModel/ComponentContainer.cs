using System.Collections;
using CoreFrameworkLibrary;
using CoreFrameworkLibrary.Interfaces;

namespace ApplicationModel
{
    /// <summary>
    /// Component Container which holds sorted list of components of same type
    /// </summary>
    public class ComponentContainer : CoreClass
    {
        /// <summary>
        /// All components of this type, keyed by uint ComponentId and kept in ascending id order.
        /// </summary>
        private SortedList components;
        /// <summary>
        /// Reporting only: pool 0 holds ids whose decimal text starts with "31", and pool 1 holds
        /// ids starting with "32". For example, 3107 goes to pool 0, 3200 goes to pool 1, and 3 or
        /// 4100 go to neither pool, living only in the main list.
        /// </summary>
        private SortedList[] ReportingComponents;
        private ComponentIdentifier mieIdentifier;
        private int mintIndex = 0;
        /// <summary>
        /// Reporting only: a separate rotation position for each pool, advanced independently of
        /// mintIndex.
        /// </summary>
        private int[] mintCollection_Index;

        /// <summary>
        /// Constructor that takes Component Identifier
        /// </summary>
        /// <param name="Identifier">Component Identifier</param>
        public ComponentContainer(ComponentIdentifier Identifier)
            : base(null, null)
        {
            mieIdentifier = Identifier;
            components = new SortedList();
            // The pools and their indexes exist only for Reporting. Any pool-based call on another
            // type must be stopped by an identifier check.
            if (mieIdentifier == ComponentIdentifier.Reporting)
            {
                ReportingComponents = new SortedList[2];
                mintCollection_Index = new int[2];
                for (int i = 0; i < ReportingComponents.Length; i++)
                {
                    ReportingComponents[i] = new SortedList();
                }
            }
        }

        /// <summary>
        /// Gets the component count.
        /// </summary>
        public int ComponentCount
        {
            get { return components.Count; }
        }

        /// <summary>
        /// Overloading the Array operator and provides index based access to the components.
        /// </summary>
        /// <param name="Index">Child Component Index</param>
        /// <returns>Returns the child component</returns>
        public Component this[int Index]
        {
            get { return (Component)components.GetByIndex(Index); }
        }

        /// <summary>
        /// Adds the component.
        /// </summary>
        /// <param name="Comp">Child Component</param>
        public void AddComponent(Component Comp)
        {
            // The main list is added to first. A duplicate id makes SortedList.Add throw
            // ArgumentException before any pool is touched.
            components.Add(Comp.ComponentId, Comp);
            if (mieIdentifier == ComponentIdentifier.Reporting)
            {
                if (Comp.ComponentId.ToString().StartsWith("31"))
                {
                    ReportingComponents[0].Add(Comp.ComponentId, Comp);
                }
                else
                {
                    if (Comp.ComponentId.ToString().StartsWith("32"))
                    {
                        ReportingComponents[1].Add(Comp.ComponentId, Comp);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the component.
        /// </summary>
        /// <param name="ComponentId">The component id.</param>
        public void RemoveComponent(uint ComponentId)
        {
            components.Remove(ComponentId);
            if (mieIdentifier == ComponentIdentifier.Reporting)
            {
                // This uses the same prefix rule as AddComponent, so a component is removed from
                // the same pool it was added to.
                if (ComponentId.ToString().StartsWith("31"))
                {
                    ReportingComponents[0].Remove(ComponentId);
                }
                else
                {
                    if (ComponentId.ToString().StartsWith("32"))
                    {
                        ReportingComponents[1].Remove(ComponentId);
                    }
                }
            }
        }

        /// <summary>
        /// Get the component identifier
        /// </summary>
        public ComponentIdentifier Identifier
        {
            get { return mieIdentifier; }
        }

        /// <summary>
        /// Check for the component availability
        /// </summary>
        /// <param name="ComponentId">The component id.</param>
        /// <returns>true if exists or else false</returns>
        public bool IsComponentAvailable(uint ComponentId)
        {
            return components.ContainsKey(ComponentId);
        }

        /// <summary>
        /// Gets the component using component id.
        /// </summary>
        /// <param name="ComponentId">The component id.</param>
        /// <returns>Return Child Component if exists or else NULL</returns>
        public Component GetComponent(uint ComponentId)
        {
            Component componentFound = null;
            if (IsComponentAvailable(ComponentId))
            {
                int ComponentIndex = components.IndexOfKey(ComponentId);
                if (ComponentIndex >= 0)
                {
                    componentFound = (Component)components.GetByIndex(ComponentIndex);
                }
            }
            return componentFound;
        }

        /// <summary>
        /// Gets the component using component id and index of the Reporting Collection.
        /// </summary>
        /// <param name="ComponentId">The component id.</param>
        /// <param name="collectionIndex">Index of the reporting collection.</param>
        /// <returns>Return Child Component if exists or else NULL</returns>
        public Component GetComponent(uint ComponentId, int collectionIndex)
        {
            Component componentFound = null;
            // The id must be in the main list and also in the requested pool. For example, an id
            // with prefix "31" asked for in pool 1 returns null. A collectionIndex outside 0..1
            // throws IndexOutOfRangeException.
            if (mieIdentifier == ComponentIdentifier.Reporting && IsComponentAvailable(ComponentId))
            {
                int ComponentIndex = ReportingComponents[collectionIndex].IndexOfKey(ComponentId);
                if (ComponentIndex >= 0)
                {
                    componentFound = (Component)ReportingComponents[collectionIndex].GetByIndex(ComponentIndex);
                }
            }
            return componentFound;
        }

        /// <summary>
        /// Gets the next ready component from the container.
        /// </summary>
        /// <returns>Return the next ready component or else NULL</returns>
        public Component GetComponent()
        {
            try
            {
                if (components.Count > 0)
                {
                    // The index is advanced before the read, so the first call returns position 1,
                    // not 0. With 3 components the sequence is 1, 2, 0, 1, ... The modulo keeps
                    // the index in range even after the list shrinks between calls.
                    mintIndex = (mintIndex + 1) % (components.Count);
                    return this[mintIndex];
                }
            }
            catch (System.Exception ex)
            {
                // Any failure is logged and turned into a null result, so callers see the same
                // outcome as an empty container.
                Logger.WriteLog(base.ToString() + "\t" + ex.Message, LogType.Exception);
            }
            return null;
        }

        /// <summary>
        /// Gets the next ready component from the given reporting collection.
        /// </summary>
        /// <returns>Return the next ready component or else NULL</returns>
        public Component GetComponent(int collectionIndex)
        {
            try
            {
                if (mieIdentifier == ComponentIdentifier.Reporting && ReportingComponents[collectionIndex].Count > 0)
                {
                    // This is the same round robin as the main list, applied per pool. With 2
                    // components in pool 0 the sequence is 1, 0, 1, ... A bad collectionIndex, or
                    // a call on a non-Reporting container, is caught below and returns null.
                    mintCollection_Index[collectionIndex] = (mintCollection_Index[collectionIndex] + 1) % (ReportingComponents[collectionIndex].Count);
                    return (Component)ReportingComponents[collectionIndex].GetByIndex(mintCollection_Index[collectionIndex]);
                }
            }
            catch (System.Exception ex)
            {
                Logger.WriteLog(base.ToString() + "\t" + ex.Message, LogType.Exception);
            }
            return null;
        }
    }
}
