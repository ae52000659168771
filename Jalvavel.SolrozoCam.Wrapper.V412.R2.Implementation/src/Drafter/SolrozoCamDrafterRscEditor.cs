using Actcut.ResourceManager;
using ValvoNia.Cad.Cam3D.Toolings;
using Jalvavel.Solrozo.Base;
using static Jalvavel.Solrozo.Base.SolrozoConstants.ToolCodes;
using System;
using System.Collections.Generic;
using Jalvavel.Solrozo.Base.Model;
using Wpm.Implement.Manager;
using static Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Drafter
{
  /// <summary>
  /// 드래프터에서 작업시 ALMACAM 설비에 대한 설정작업을 수행합니다.
  /// </summary>
  public class SolrozoCamDrafterRscEditor
  {
    private readonly int _cutMachineId;

    private readonly IContext _context;

    /// <summary>
    /// 리소스 컨텍스트 생성자
    /// </summary>
    /// <param name="context"></param>
    /// <param name="cutMachineId"></param>
    public SolrozoCamDrafterRscEditor(IContext context, int cutMachineId)
    {
      _context = context;
      _cutMachineId = cutMachineId;
    }
    /// <summary>
    /// 홀 모델링을 수행하기 위해 경우에 따라 펀칭 또는 업셋을 수행 할 수 있도록 필요한 공구를 매크로사용을 위해 배열로 반환합니다.
    /// </summary>
    /// <param name="hole"></param>
    /// <returns></returns>
    internal List<MacroTool> GetMacroToolList(PartHole hole)//미리 구멍을 뚫는 경우 매크로 가 들어 오지 않습니다. 
    {
      var mMachine = MachineManager.Create().GetCutMachine(_context, _cutMachineId);
      var mTechno = mMachine.Techno as ARsc40.Techno;
      ActcutToolCodes mToolCode = new Drilling();
      var mToolClass = mTechno.ToolClassList.GetByCodeMainCode(mToolCode.Code, mToolCode.MainCode);
      List<MacroTool> mResult = new List<MacroTool>();
      foreach (object mItem in mToolClass.ToolList)// ToolCode는 HoleManager 내의 ToolManager 
      {
        ARsc40.Tool_Drill mDrill = mItem as ARsc40.Tool_Drill;
        if (mDrill != null && mDrill.IdentString.ToString() == hole.ToolCode)
        {
          double mSubDrilDiameter;
          PreTrouType mPreTrouType = GetDrillPreTrouType(mDrill, out mSubDrilDiameter);
          #region 미리 뚫는 구멍이 펀치 구멍인 경우
          // A hole matches at most one drill, so the break after this block ends the search once
          // the first drill with this identifier is handled; later duplicates are never looked at.
          if (mPreTrouType == PreTrouType.CutBefore)//// PreTrouType이 펀치인지 검사
          {
            // The punched pre-hole is only added for a hole with zero depth; a hole with depth
            // gets just the drill step.
            if (hole.Depth == 0)//펀칭 구멍은 밑지 없는 구멍이여야 하고 
            {
              MacroTool mMacroTool = new MacroTool();//펀칭 드릴을 MacroTool로 생성
              mMacroTool.Diameter = mSubDrilDiameter;
              mMacroTool.IsCutTool = true;
              // The punch step is tagged IsCutTool = true so it can be told apart from drilling
              // steps, which are all false.
              mMacroTool.ToolCode = ("P");//펀칭 코드값은 문제가 발생 하지 않는 문자 P로 고정 
              mResult.Add(mMacroTool);
            }
            MacroTool mDrillMacroTool = new MacroTool();
            mDrillMacroTool.IsCutTool = false;
            mDrillMacroTool.ToolCode = hole.ToolCode;
            mDrillMacroTool.Diameter = hole.Diameter;
            mResult.Add(mDrillMacroTool);
          }
          #endregion
          else if (mPreTrouType == PreTrouType.Drill)
          {
            #region 업셋 구멍 인 경우 PartHole 정보를 가지고 부 툴을 찾는 과정 
            ARsc40.Tool_Drill mSubDrill = Search(mToolClass.ToolList, mSubDrilDiameter);//부 홀을 찾는다.
            if (mSubDrill != null)
            {
              // When the matching sub drill is itself a user-defined tool, its own pre-hole is
              // resolved by recursion, so a chain of upset tools yields every step in order,
              // innermost first, before the drill of the given hole.
              if (mSubDrill.IdentString.Contains("UU"))//사용자가 미리 뚫는 구멍을 정의 한 경우
              {
                PartHole mSubDrillPartHole = new PartHole(hole);//부툴을 재귀로 찾는 과정 
                mSubDrillPartHole.ToolCode = mSubDrill.IdentString;
                // Recursion ends when a drill's pre-hole type is None or Punch; if the sub drill
                // ever resolved back to this same tool, the recursion would not end.
                var mSubDrillMacroTool = GetMacroToolList(mSubDrillPartHole);
                mResult.AddRange(mSubDrillMacroTool);
              }
              else//부홀을 자동으로 생성 해주는 경우
              {
                if (hole.Depth == 0)
                {
                  MacroTool mMacroTool = new MacroTool(); //부불울MacroTool로 생성                            
                  mMacroTool.ToolCode = mSubDrill.IdentString;
                  mMacroTool.Diameter = mSubDrilDiameter;
                  mMacroTool.IsCutTool = false;
                  mResult.Add(mMacroTool);
                }
              }
            }
            #endregion
            // The drill of the hole size is always added last, whether or not a sub drill was
            // found, so the list order is pre-hole step(s) then final drill.
            MacroTool mDrillMacroTool = new MacroTool(); //홀사이즈의 드릴을 MacroTool로 생성
            mDrillMacroTool.IsCutTool = false;
            mDrillMacroTool.ToolCode = hole.ToolCode;
            mDrillMacroTool.Diameter = hole.Diameter;
            mResult.Add(mDrillMacroTool);
          }
          break;
        }
      }
      // The list is empty when no drill with the hole's tool code exists or its pre-hole type is
      // None.
      return mResult;
    }
    /// <summary>
    /// 주어진 지름과 같은 드릴을 찾는다.
    /// </summary>
    /// <param name="pToolList"></param>
    /// <param name="diameter"></param>
    /// <returns></returns>
    private ARsc40.Tool_Drill Search(ARsc40.ToolList pToolList, double diameter)
    {
      ARsc40.Tool_Drill resultDrill = null;
      foreach (object mItem in pToolList)// ToolCode는 HoleManager 내의 ToolManager 
      {
        ARsc40.Tool_Drill mDrill = mItem as ARsc40.Tool_Drill;
        if (mDrill != null)
        {
          // Exact floating-point equality: a drill of 5.0 does not match a sub size read as
          // 4.9999, and the first equal one in list order wins.
          if (mDrill.Diameter == diameter)//주어진 지름과 같은 경우 
          {
            resultDrill = mDrill;
            break;
          }
        }
      }
      return resultDrill;
    }

    /// <summary>
    /// 입력 된 드릴에서 사전 뚫기 유형(펀치, 업셋, 사전뚫기  존재하지 않음)을 확인
    /// 
    /// 사전 뚫기 유형이 업셋인경우 
    /// 업셋 도구 도구명, 업셋 크기를 서브 도구로 생성
    /// </summary>
    /// <param name="drill"></param>
    /// <param name="subDrilDiameter"></param>
    /// <returns></returns>
    private PreTrouType GetDrillPreTrouType(ARsc40.Tool_Drill drill, out double subDrilDiameter)
    {
      // Stays 0 for type None, or when the SUBSIZE parameter is missing.
      subDrilDiameter = 0;
      if (drill.Parent != null)
      {
        ARsc40.Tool mTool = drill.Parent as ARsc40.Tool;
        ARsc40.Parameter mParameter = mTool.get_PPCParameter((int)PPCParam.TypePreTrou) as ARsc40.Parameter;
        if (mParameter != null)
        {
          // The SUBTYPE value is cast straight to PreTrouType, so 1 must stay Punch and 2 Upset;
          // any other value is returned as is, not as None.
          Int32 mPreTrou = Convert.ToInt32(mParameter.GetValue());
          switch (mPreTrou)
          {
            case 1://펀치
              {
                var mParameter1 = mTool.get_PPCParameter((int)PPCParam.DiametrePreTrou);
                if (mParameter1 != null)
                {
                  subDrilDiameter = Convert.ToDouble(mParameter1.GetValue());
                }
              }
              break;
            case 2://업셋
              {
                var mParameter1 = mTool.get_PPCParameter((int)PPCParam.DiametrePreTrou);
                if (mParameter1 != null)
                {
                  subDrilDiameter = Convert.ToDouble(mParameter1.GetValue());
                }
              }
              break;
            default://없음
              break;
          }
          return (PreTrouType)mPreTrou;
        }
      }
      return PreTrouType.Ignore;
    }

    /// <summary>
    /// 터렛 정보 중 Custom Tool을 가장 큰치수를 반환한다.
    /// </summary>
    /// <param name="actcutToolCode"></param>
    /// <param name="hole"></param>
    /// <returns></returns>
    internal string GetTool(ActcutToolCodes actcutToolCode, PartHole hole = null)
    {
      var mMachine = MachineManager.Create().GetCutMachine(_context, _cutMachineId);
      var mTechno = mMachine.Techno as ARsc40.Techno;
      string mRetrun = string.Empty;
      double mSize = 0;
      foreach (var mTool in mTechno.ToolClassList.GetByCodeMainCode(actcutToolCode.Code, actcutToolCode.MainCode).ToolList)// ToolCode는 HoleManager 내의 ToolManager 
      {
        if (actcutToolCode.GetType() == typeof(Drilling))
        {
          if (mTool as ARsc40.Tool_Drill == null)
          {
            continue;
          }
          // The parent name matches when "UU" starts at its first or second character.
          if (mSize <= ((ARsc40.Tool_Drill)mTool).Diameter && ((ARsc40.Tool_Drill)mTool).Parent?.Name.IndexOf("UU", StringComparison.Ordinal) is 0 or 1)//현재 주어진 홀보다 큰 경우 
          {

          }
          else if (((ARsc40.Tool_Drill)mTool).IdentString.ToString() != (hole == null ? null : hole.ToolCode))
          {
            continue;
          }
          else
          {
            // A drill whose identifier equals the hole's tool code stops the search without being
            // recorded, so the result is the last user-defined drill accepted before it.
            break;
          }
          mSize = ((ARsc40.Tool_Drill)mTool).Diameter;
          mRetrun = ((ARsc40.Tool_Drill)mTool).IdentString.ToString();
        }
        else if (actcutToolCode.GetType() == typeof(Milling))
        {
          ARsc40.Tool_Milling mMilling = mTool as ARsc40.Tool_Milling;
          if (mMilling == null)
          {
            continue;
          }
          // With a hole given, a milling tool is taken when it is at least as large as the current
          // pick or matches the hole's tool code; the last one taken wins.
          if (hole == null || mSize <= mMilling.Diameter || mMilling.IdentString.ToString() == (hole == null ? null : hole.ToolCode))//현재 주어진 홀보다 큰 경우 
          {

          }
          else
          {
            continue;
          }
          mSize = mMilling.Diameter;
          mRetrun = mMilling.IdentString.ToString();
          if (hole == null)
          {
            // With no hole, the first milling tool in the list is returned.
            break;//우선 홀치수의 값이 null 인 경우는 tool찾기를 중지 합니다.
          }
        }
      }
      // Empty when no tool qualifies.
      return mRetrun;
    }

    /// <summary>
    /// 테크노식별 어뎁터
    /// </summary>
    /// <returns></returns>
    internal TechnoStyleList GetTechnoStyleList()
    {
      var mean = MachineManager.Create().GetCutMachine(_context, _cutMachineId);
      var mTechno = mean.Techno as ARsc40.Techno;
      TechnoStyleList mStyleList = new TechnoStyleList();
      try
      {
        if (mTechno != null)
        {
          foreach (ARsc40.Style mStyle in mTechno.StyleList)
          {
            TechnoStyle mTechnoStyle = new TechnoStyle();
            mTechnoStyle.FontName = mStyle.FontName;
            mTechnoStyle.Key = mStyle.Key;
            mTechnoStyle.Name = mStyle.Name;
            mTechnoStyle.SizeX = mStyle.TailX;
            mTechnoStyle.SizeY = mStyle.TailY;
            mStyleList.Add(mTechnoStyle);
          }
        }
      }
      catch (Exception ex)
      {
        throw ex;
      }
      return mStyleList;
    }

    /// <summary>
    /// 가공 및 식별을 할때 반드시 필요한 공구이며, 공구의 이름으로 역으로 공구의 개체를 찾아줍니다.
    /// 만일 절단설비에 해당 공구가 존재하지 않으면 NULL 을 반환합니다.
    /// </summary>
    /// <returns></returns>
    internal string GetToolByIdentString(string identString)
    {
      ARsc40.Turret mTurret = MachineManager.Create().GetCutMachine(_context, _cutMachineId).Techno.Turret;
      // Returns the tool name in upper case, or null when the turret has no tool with this
      // identifier.
      return mTurret.GetToolByIdentString(identString) as ARsc40.Tool == null ? null : (mTurret.GetToolByIdentString(identString) as ARsc40.Tool).Name.ToUpperInvariant();
    }
    /// <summary>
    /// 매크로에서 사용하고자 하는 도구를 표현 합니다.
    /// </summary>
    internal struct MacroTool
    {
      /// <summary>
      /// 툴 코드
      /// </summary>
      public string ToolCode;
      /// <summary>
      /// 툴 크기
      /// </summary>
      public double Diameter;
      /// <summary>
      /// 가공 툴 여부
      /// </summary>
      public bool IsCutTool;
    }
  }
}
