/*
 * Declares the contract for a configurable parameter. It covers typed value get and set,
 * validation, options and a list of sub-parameters that can nest into a tree.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.DbUtils.Parameters;

public interface IParameter {
  object Tag { get; set; }
  ParameterType Type { get; }
  string Name { get; }
  string Description { get; }
  string Comment { get; }
  List<IParameter> SubParameters { get; }
  bool Enabled { get; }

  bool Validate();
  object GetValue();
  void SetValue(object value);
  object GetParentEnableValue();
  IParameterOptions GetOptions();
  Type GetValueType();
}
