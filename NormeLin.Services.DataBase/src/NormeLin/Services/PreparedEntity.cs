/*
 * Pairs an entity with the list of validation failures found for it.
 */
using System.Collections.Generic;
using FluentValidation.Results;
using ZalneBex.Core;

namespace NormeLin.Services;

public class PreparedEntity<T> where T : IEntity
{
    public T Entity { get; set; }
    public List<ValidationFailure> Validations { get; set; } = [];
}
