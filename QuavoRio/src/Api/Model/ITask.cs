/*
 * Describes a task by planned and actual start and end dates and work amounts, an int
 * completeness, critical and local flags, and a scenario. Objects are added or removed through an
 * ArrayList. Dependencies, fathers and the tasks of selected objects come back as enumerators.
 */
using System;
using System.Collections;

namespace QuavoRio.Api.Model;

public interface ITask : IModelObject
{
    DateTime ActualEndDate { get; set; }

    DateTime ActualStartDate { get; set; }

    double ActualWorkAmount { get; set; }

    int Completeness { get; set; }

    bool Critical { get; set; }

    string Description { get; set; }

    bool Local { get; set; }

    string Name { get; set; }

    DateTime PlannedEndDate { get; set; }

    DateTime PlannedStartDate { get; set; }

    double PlannedWorkAmount { get; set; }

    IHierarchicObject Scenario { get; set; }

    string Url { get; set; }

    bool AddObjectsToTask(ArrayList ModelObjects);
    
    IModelObjectEnumerator GetAllTasksOfSelectedObjects();

    IModelObjectEnumerator GetDependencies();

    IModelObjectEnumerator GetFathers();

    bool RemoveObjectsFromTask(ArrayList ModelObjects);
}
