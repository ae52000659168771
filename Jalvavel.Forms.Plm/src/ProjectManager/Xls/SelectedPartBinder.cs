namespace Jalvavel.Forms.Plm.ProjectManager.Xls;
using ValvoNia.Base.Extensions;
using System;
using System.ComponentModel;
/// <summary>
/// Class linked to the table usercontrol which stores the information entered by the user
/// </summary>
public class SelectedPartBinder : INotifyPropertyChanged
{
    private int _FilterTolId = -1;
    
    private int _ComId = -1;
    private int _DwgId = -1;
    private int _AssId = -1;
    private int _PceId = -1;

    private NormeLin.Plm.PartTool.PartTool_Table _Part_Tool_t;

    public SelectedPartBinder(int filterTolId)
    {
        // Zero and negative values are rejected, so the stored filter id is always positive.
        if (filterTolId <= 0)
        throw new ArgumentOutOfRangeException(nameof(filterTolId));
        
        _FilterTolId = filterTolId;
    }

    /// <summary>
    /// Com id in a object not null
    /// </summary>
    public object ComIdObj
    {
        get
        {
            // A zero or negative id is shown to the binding as null, so an empty cell stands for
            // "not selected".
            if (ComId <= 0)
            return null;
            
            return ComId;
        }
        set
        {
            // A null or DBNull value clears the selection by storing -1, which cascades down the
            // same way as setting ComId directly.
            if (value.IsNullOrDbNull())
            {
                ComId = -1;
                return;
            }
            
            // Parsing the text form means any value whose ToString is not an integer throws a
            // FormatException.
            ComId = int.Parse(value.ToString());
        }
    }
    /// <summary>
    /// Dwg Id in a object not null
    /// </summary>
    public object DwgIdObj
    {
        get
        {
            if (DwgId <= 0)
            return null;
            
            return DwgId;
        }
        set
        {
            if (value.IsNullOrDbNull())
            {
                DwgId = -1;
                return;
            }
            
            DwgId = int.Parse(value.ToString());
        }
    }
    /// <summary>
    /// Ass Id in a object not null
    /// </summary>
    public object AssIdObj
    {
        get
        {
            if (AssId <= 0)
            return null;
            
            return AssId;
        }
        set
        {
            if (value.IsNullOrDbNull())
            {
                AssId = -1;
                return;
            }
            
            AssId = int.Parse(value.ToString());
        }
    }
    /// <summary>
    /// Pce Id in a object not null
    /// </summary>
    public object PceIdObj
    {
        get
        {
            if (PceId <= 0)
            return null;
            
            return PceId;
        }
        set
        {
            if (value.IsNullOrDbNull())
            {
                PceId = -1;
                return;
            }
            
            PceId = int.Parse(value.ToString());
        }
    }

    /// <summary>
    /// Component Tool ID value
    /// </summary>
    public int ComId
    {
        get => _ComId;
        set
        {
            // Setting -1 here cascades: DwgId clears AssId, which clears PceId, so picking a new
            // component always resets drawing, assembly and piece.
            if (_ComId != value)
            {
                _ComId = value;
                DwgId = -1;
                
                // Validation runs after the lower levels are cleared, so IsValid turns false
                // whenever a higher level changes, and listeners see IsValid before ComId changes.
                ValidateFilter();
                OnPropertyChanged(nameof(ComId));
                OnPropertyChanged(nameof(ComIdObj));
            }
        }
    }

    /// <summary>
    /// Drawing Tool ID value
    /// </summary>
    public int DwgId
    {
        get => _DwgId;
        set
        {
            if (_DwgId != value)
            {
                _DwgId = value;
                AssId = -1;
                
                ValidateFilter();
                OnPropertyChanged(nameof(DwgId));
                OnPropertyChanged(nameof(DwgIdObj));
            }
        }
    }

    /// <summary>
    /// Assembly Tool ID value
    /// </summary>
    public int AssId
    {
        get => _AssId;
        set
        {
            if (_AssId != value)
            {
                _AssId = value;
                PceId = -1;
                
                ValidateFilter();
                OnPropertyChanged(nameof(AssId));
                OnPropertyChanged(nameof(AssIdObj));
            }
        }
    }
    public int PceId
    {
        get => _PceId;
        set
        {
            if (_PceId != value)
            {
                _PceId = value;
                
                ValidateFilter();
                OnPropertyChanged(nameof(PceId));
                OnPropertyChanged(nameof(PceIdObj));
            }
        }
    }
    #region IsValid
    
    private bool _IsValid;
    /// <summary>
    /// Indicates if the binded information is valid or not
    /// </summary>
    public bool IsValid
    {
        get => _IsValid;
        set
        {
            if (_IsValid != value)
            {
                _IsValid = value;
                OnPropertyChanged(nameof(IsValid));
            }
        }
    }
    #endregion
    
    /// <summary>
    /// Raises when a property changes
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged(string propertyName)
    {
        // Without this check, raising the event with no subscribers would throw a
        // NullReferenceException.
        if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }
    
    /// <summary>
    /// Loads the tools of the selected part when component, drawing, assembly and piece are all selected
    /// Return true if the selection is complete
    /// </summary>
    private bool ValidateFilter()
    {
        // Ids start at -1 and are cleared to -1, so any value of zero or below counts as not
        // selected.
        if (ComId > 0 && DwgId > 0 && AssId > 0 && PceId > 0)
        {
            // Runs on every change that leaves all four ids positive, so each such change reloads
            // the tools for the current piece.
            _Part_Tool_t = NormeLin.Plm.PartTool.PartTool_Factory.GetByPceId(PceId, true, false);
            IsValid = true;
        }
        else
        {
            // The tool table is dropped as soon as the choice is incomplete, so GetToolingList
            // never returns tools for an earlier piece.
            _Part_Tool_t = null;
            IsValid = false;
        }
        
        return IsValid;
    }
    
    /// <summary>
    /// Returns null while the choice is incomplete, otherwise one (tool id, tool name) pair per
    /// loaded row in table order, and an empty array when the piece has no tools.
    /// </summary>
    public Tuple<int, string>[] GetToolingList()
    {
        if (_Part_Tool_t != null)
        {
            var result = new Tuple<int, string>[_Part_Tool_t.Count];
            
            for (int i = 0; i < result.Length; i++)
            {
                // A tool id that cannot be converted is given as 0.
                result[i] = new Tuple<int, string>(_Part_Tool_t[i].TOL_ID.ToInt32(0), _Part_Tool_t[i].TOL_NAM.ToString());
            }
            
            return result;
        }
        
        return null;
    }
}
