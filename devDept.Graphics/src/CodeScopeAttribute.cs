/*
 * Defines an attribute for any code element that holds a ScopeKind and a LevelKind, set once when
 * it is built and read through two getters.
 */
using System;

[AttributeUsage(AttributeTargets.All)]
internal sealed class CodeScopeAttribute : System.Attribute
{
  [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
  private ScopeKind scope;
  [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
  private LevelKind level;
  /// <summary>
  /// With no arguments the defaults are ScopeKind.Physical and LevelKind.Left; the shorter
  /// constructors use the same defaults for whatever they omit.
  /// </summary>
  public CodeScopeAttribute() : this(ScopeKind.Physical, LevelKind.Left)
  {
  }
  public CodeScopeAttribute(ScopeKind scope) : this(scope, LevelKind.Left)
  {
  }
  public CodeScopeAttribute(LevelKind level) : this(ScopeKind.Physical, level)
  {
  }
  /// <summary>
  /// Every constructor ends here, and the setters are private, so the pair cannot change
  /// afterwards.
  /// </summary>
  public CodeScopeAttribute(ScopeKind scope, LevelKind level)
  {
    SetScope(scope);
    SetLevel(level);
  }
  public ScopeKind GetScope()
  {
    return this.scope;
  }
  private void SetScope(ScopeKind value)
  {
    this.scope = value;
  }
  public LevelKind GetLevel()
  {
    return this.level;
  }
  private void SetLevel(LevelKind value)
  {
    this.level = value;
  }
}
