using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DlhSoft.Windows.Controls;
using NormeLin.Plm.Plan.Task;
using ElnoRa.Data.Alridex.Properties;
using ValvoNia.Base;
using DlhSoft.Windows.Data;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WorkResource.Resource;
using DevComponents.Schedule.Model;

namespace ElnoRa.Data.Alridex.Plan.DataControl
{
    /// <summary>
    /// <see cref="SpTaskItem"/> that represents a planning project.
    /// </summary>
    public class PlanningProjectTaskItem : SpTaskItem
    {
        /// <summary>
        /// Error state of each registered <see cref="TaskRowTaskItem"/>.
        /// </summary>
        private Dictionary<TaskRowTaskItem, bool> taskError;

        /// <summary>
        /// Construct a new instance.
        /// </summary>
        public PlanningProjectTaskItem()
        {
            taskError = new Dictionary<TaskRowTaskItem, bool>();
        }

        /// <summary>
        /// Registers a <see cref="TaskRowTaskItem"/>.
        /// </summary>
        /// <param name="taskRowTaskItem"></param>
        internal void RegisterTask(TaskRowTaskItem taskRowTaskItem)
        {
            // Registering the same task twice is a caller bug, so it throws rather than silently
            // resetting the task's error state.
            if (taskError.ContainsKey(taskRowTaskItem))
                throw new InvalidOperationException();
            else
                taskError.Add(taskRowTaskItem, false);
        }

        /// <summary>
        /// Unregisters a <see cref="TaskRowTaskItem"/>.
        /// </summary>
        /// <param name="taskRowTaskItem"></param>
        internal void UnregisterTask(TaskRowTaskItem taskRowTaskItem)
        {
            if (!taskError.ContainsKey(taskRowTaskItem))
                throw new InvalidOperationException();

            // Clearing the flag first lets the project marker drop when the departing task was the
            // only one in error; removing the key first would make the next call throw.
            SetTaskErrorState(taskRowTaskItem, false);
            taskError.Remove(taskRowTaskItem);
        }

        #region TaskItem class errors


        /// <summary>
        /// Sets the errors state for <see cref="TaskRowTaskItem"/>.
        /// If any registered <see cref="TaskRowTaskItem"/> has an error
        /// a error marker will be displayed
        /// </summary>
        /// <param name="taskRowTaskItem"></param>
        /// <param name="errorState"></param>
        internal void SetTaskErrorState(TaskRowTaskItem taskRowTaskItem, bool errorState)
        {
            // Only registered tasks may report; an unknown task throws instead of being added
            // implicitly.
            if (!taskError.ContainsKey(taskRowTaskItem))
                throw new InvalidOperationException();

            //if error state has already the same value, we ignore it
            if (taskError[taskRowTaskItem] != errorState)
            {
                //set the new error state for the task
                taskError[taskRowTaskItem] = errorState;

                //delete all error markers
                Markers.Clear();

                //is there is any task with an error, we especially display
                // an error marker to this project item
                if (AnyTaskHasError())
                {
                    // Markers is cleared and rebuilt whole, so at most one project-level error
                    // marker exists whatever number of tasks are in error.
                    Markers.Add(
                            new Marker(
                                10,
                                Properties.Resources.errorProviderIcon,
                                Traduction.TradWord("Une ou plusieurs tâches sont invalides")));
                }
            }
        }

        /// <summary>
        /// Returns whether any registered <see cref="TaskRowTaskItem"/> has
        /// an error in <see cref="taskError"/>.
        /// </summary>
        /// <returns></returns>
        private bool AnyTaskHasError()
        {
            // Stops at the first task in error; with no registered tasks the project counts as
            // error-free.
            foreach (var item in taskError)
            {
                if(item.Value)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
    }
}
