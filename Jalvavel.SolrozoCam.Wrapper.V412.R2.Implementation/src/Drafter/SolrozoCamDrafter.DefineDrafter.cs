using System;
using System.Collections.Generic;
using System.Drawing;
using Actcut.ActcutModelManager;
using Wpm.Implement.Manager;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Drafter;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D.Toolings;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Cam3D;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Drafter
{
    /// <summary>
    /// Clase principal para la definición de los elementos
    /// </summary>
    public partial class SolrozoCamDrafter : ISolrozoCamDrafter, ISolrozoCamBaseCommon
    {
        /// <summary>
        /// Define los complementos o perfiles de mecanizado del plano
        /// </summary>
        /// <param name="context">Contexto actual</param>
        /// <param name="curves">Curvas generales de todos los perfiles del plano</param>
        /// <param name="tooling">Tipo de proceso de mecanizado principal que se va a realizar</param>
        /// <param name="subTooling">Tipo de proceso de mecanizado secundario que se va a realizar (normalmente <see cref="SolrozoCamDrafterConstants.SubTooling.Bar"/>)</param>
        /// <param name="thickness">Grosor de la pieza</param>
        /// <param name="partChamfers">Información de todos los chaflanes a realizar</param>
        /// <param name="parameterCut">Si se proporciona en SolrozoCam hay que seleccionar un corte paramétrico disponible en la base de datos que se aplicará a la hora de hacer el dibujo de la forma. El valor proporcionado será la ruta a dicho corte.</param>
        /// <param name="angle">Angulo de proyección de las curvas 3D en 2D</param>
        /// <param name="startingPoint">Punto de inicio de la pieza</param>
        /// <param name="keepSide">Lado de compensación del corte del perfil</param>
        /// <param name="machiningSide">Lado de mecanizado que se suma al tipo de proceso</param>
        private void DefineDrafter(IContext context, List<ICurve3D> curves, SolrozoCamDrafterConstants.Tooling tooling, SolrozoCamDrafterConstants.SubTooling subTooling, double thickness = 0, List<PartChamfer> partChamfers = null, string parameterCut = null, double angle = 0, StartingPointSolrozo startingPoint = null, HandleLR keepSide = HandleLR.Auto, SolrozoCamDrafterConstants.MachiningSide? machiningSide = null)
        {
            //Recorre cada curva
            Int32 curveIndex = 0;
            int contourIndex = 0;
            Int32 closeCurve = 0;
            Int32 startingPointIndex = 0;
            Int32 startingElementIndex = 0;
            List<ICurve3D> curveList = curves;
            List<ICurve3D> contourCurves = this.GetPathCurves(curveList);
            int index = 0;

            //Puede haber secuencias de curvas cerradas, para ello hay que definir los subprofiles
            if (contourCurves != null && contourCurves.Count > 0 && contourCurves.Count < curveList.Count)
            {
                // Finds the first curve that is not part of the closed contour set. If every curve
                // belongs to it, index ends equal to the count and the list is rotated back to the
                // same order.
                index = 0;
                for (index = 0; index < curveList.Count; index++)
                {
                    if (!contourCurves.Exists(oCurve => oCurve == curveList[index]))
                    {
                        break;
                    }
                }

                // Rotates the list so it starts at the first curve outside the contour set. For
                // example, with 5 curves and index 2 the new order is 2,3,4,0,1. The curve order
                // is kept, only the start changes.
                if (index != 0)
                {
                    List<ICurve3D> newCurveList = new List<ICurve3D>();
                    for (int i = index; i < curveList.Count; i++)
                    {
                        newCurveList.Add(curveList[i]);
                    }

                    for (int i = 0; i < index; i++)
                    {
                        newCurveList.Add(curveList[i]);
                    }

                    curveList = newCurveList;
                }
            }

            bool isFirstItarate = true;
            foreach (var curve in curveList)
            {
                if (isFirstItarate)
                {
                    SolrozoCamDrafterConstants.Tooling tolling = tooling;

                    if (machiningSide != null)
                        tolling += (int)machiningSide;

                    // Curves that belong to the closed contour set are walked in reverse, so the
                    // profile starts at the end point of such a curve instead of its start point.
                    if (contourCurves == null || !contourCurves.Exists(c => c == curve))
                        this._drafter.NewProfile((int)tolling, (int)subTooling, thickness, ((Point2D)curve.StartPoint).X, ((Point2D)curve.StartPoint).Y);
                    else
                        this._drafter.NewProfile((int)tolling, (int)subTooling, thickness, ((Point2D)curve.EndPoint).X, ((Point2D)curve.EndPoint).Y);

                    contourIndex = this._drafter.GetLastCreatedProfile();

                    if (keepSide != HandleLR.Auto)
                    {
                        switch (keepSide)
                        {
                            case HandleLR.Neutral:
                                this._drafter.SetProfileNeutralKerf(contourIndex);
                                break;
                            case HandleLR.Left:
                                this._drafter.SetProfileLeftKerf(contourIndex);
                                break;
                            case HandleLR.Right:
                                this._drafter.SetProfileRightKerf(contourIndex);
                                break;
                        }
                    }
                }

                switch (curve.CurveType)
                {
                    case CurveType.Segment:
                        this.AddElements(((Point2D)curve.EndPoint).X, ((Point2D)curve.EndPoint).Y, 0, 0, 0, parameterCut, angle);
                        break;

                    case CurveType.Arc:

                        Arc3D arcCurve = (Arc3D)curve; ;
                        // For contour curves the arc is added from end to start, and the negated
                        // radius tells the profile that the arc runs the other way round. For
                        // example, radius 5 becomes -5.
                        if (contourCurves == null || !contourCurves.Exists(c => c == curve))
                            this.AddElements(((Point2D)arcCurve.EndPoint).X, ((Point2D)arcCurve.EndPoint).Y, ((Circle3D)arcCurve).Radius, ((Point2D)((Circle3D)arcCurve).Center).X, ((Point2D)((Circle3D)arcCurve).Center).Y, parameterCut, angle);
                        else
                            this.AddElements(((Point2D)arcCurve.StartPoint).X, ((Point2D)arcCurve.StartPoint).Y, -((Circle3D)arcCurve).Radius, ((Point2D)((Circle3D)arcCurve).Center).X, ((Point2D)((Circle3D)arcCurve).Center).Y, parameterCut, angle);
                        break;

                    case CurveType.Circle:

                        Circle3D circleCurve = (Circle3D)curve;
                        // For a full circle the profile receives the start point, the radius and
                        // the circle's center.
                        this.AddElements(((Point2D)circleCurve.StartPoint).X, ((Point2D)circleCurve.StartPoint).Y, circleCurve.Radius, ((Point2D)circleCurve.Center).X, ((Point2D)circleCurve.Center).Y, parameterCut, angle);
                        break;
                }

                //Primera vez que se itera
                if (closeCurve == 0)
                    closeCurve = this._drafter.FirstElement(contourIndex, ref startingPointIndex);
                else
                    closeCurve = this._drafter.NextElement(contourIndex, closeCurve, ref startingPointIndex);

                // Each element gets at most one chamfer: the first chamfer whose curve ids hold
                // the curve's position in the list as passed in wins and the rest are skipped. The
                // running curve index counts positions in the rotated list, and index is the
                // rotation offset that maps it back.
                if (partChamfers != null && partChamfers.Count > 0)
                {
                    foreach (var chamfer in partChamfers)
                    {
                        if (chamfer.CurvesId.Contains((curveIndex + index) % curveList.Count))
                        {
                            this.DefineDrafterChamfer(context, chamfer, closeCurve);
                            break;
                        }
                    }
                }

                //Solo se iterará si se ha seleccionado un punto de salida
                if (startingPoint != null)
                {
                    // Only the first element matching the starting curve is kept. Element index 0
                    // means none was found, so no attack is set.
                    if (startingElementIndex == 0 && startingPoint.Curve == curve)
                        startingElementIndex = closeCurve;
                }

                curveIndex++;
                isFirstItarate = false;
            }

            this._drafter.EndProfile();

            if (startingPoint != null)
            {
                if (startingElementIndex != 0)
                {
                    // The part is saved before the attack is defined. The attack is applied to an
                    // element index taken from the closed profile.
                    this._drafter.SaveMachinablePart(true);
                    this.DefineStartingPoint(context, startingPoint, startingElementIndex);
                }
            }
        }

        /// <summary>
        /// Añade curvas en el punto de inicio
        /// </summary>
        /// <param name="x">Posición X del inicio de la curva</param>
        /// <param name="y">Posición Y del inicio de la curva</param>
        /// <param name="radius">Radio de la curva</param>
        /// <param name="centerX">Posición X del centro de la curva</param>
        /// <param name="centerY">Posición Y del centro de la curva</param>
		/// <param name="parameterCut">Propieades para corte paramétrico</param>
		/// <param name="angle">Angulo de proyección de elementos 3D en 2D</param>
		private void AddElements(double x, double y, double radius, double centerX, double centerY, String parameterCut = null, Double angle = 0)
		{
			// Precedence: a nonzero projection angle always uses the depth call, even without a
			// parametric cut. The parametric cut alone uses the tool call, and only when neither
			// is given is the plain element added.
			if (angle != 0)
				this._drafter.AddElementToolDepth(x, y, radius, centerX, centerY, parameterCut, angle);
			else if (parameterCut != null)
				this._drafter.AddElementTool(x, y, radius, centerX, centerY, parameterCut);
			else
				this._drafter.AddElement(x, y, radius, centerX, centerY);
			
        }

        /// <summary>
        /// Copia la información del chaflán y se asocia al elemento indicado
        /// </summary>
        /// <param name="context">Contexto actual</param>
        /// <param name="chamfer">Información del chaflan</param>
        /// <param name="elementIndex">Elemento al que asociar los datos del chaflán</param>
        private void DefineDrafterChamfer(IContext context, PartChamfer chamfer, Int32 elementIndex)
        {
            ChamferInfo chamferInfo = this.GetPartChamferTypeOrientation(chamfer);

            this._drafter.SetChamfer(elementIndex, chamferInfo);

            //Si son chaflanes normales, generamos líneas de mola en el chaflán
            if (chamfer.Process != PartContourProcess.Milling)
            {
                // Any chamfer process other than vertical gets this fixed tool code and returns
                // before the milling tool lookup.
                this._drafter.SetElementTool(elementIndex, "TMOL00000001F25-0000");
                EnglishLanguage = true;
                return;
            }

            String moduleCodeTool = string.Empty;

            // Vertical chamfers look up the milling tool. If none is found, the element keeps only
            // the chamfer data and no tool is set.
            SolrozoCamDrafterRscEditor rscEditor = new SolrozoCamDrafterRscEditor(context, this.CutMachineId);
            moduleCodeTool = rscEditor.GetTool(new Jalvavel.Solrozo.Base.SolrozoConstants.ToolCodes.Milling(), null);

            //Existe la herramienta de chaflán
            if (!string.IsNullOrEmpty(moduleCodeTool))
            {
                this._drafter.SetElementTool(elementIndex, moduleCodeTool);
                PrecampreTraitements = true;
            }
        }

        /// <summary>
        /// Devuelve el tipo de ataque, tipo de ángulos y ángulos de entrada y salida del chaflán
        /// </summary>
        /// <param name="partChamfer">Información del chaflán configurada en el programa</param>
        private ChamferInfo GetPartChamferTypeOrientation(PartChamfer partChamfer)
        {
            ChamferInfo info = new ChamferInfo();
            // Vertical chamfer is the default type, kept for any chamfer type the switch does not
            // handle. The shared fields are filled first, then each case overrides the angles it
            // needs.
            info.ChamferType = ChamferType.BevelEspanso;

            // 2. Common properties
            info.HeelHeight = partChamfer.HeelHeight;
            info.HeelPosition = partChamfer.HeelPosition;
            info.Radius = partChamfer.Radius;
            info.LowerAngle = partChamfer.Angle2;
            info.UpperAngle = partChamfer.Angle;
            info.BearingLength = partChamfer.HeelWidth;

            switch (partChamfer.Type)
            {
                // Chafláno chanfrado
                case PartChamferType.Bevel:
                    // Definimos el tipo in out
                    if (partChamfer.Side == PartChamferSide.Right)
                    {
                        info.ChamferType = ChamferType.Lato1InclinatoEspanso;
                        info.UpperAngle = partChamfer.Angle;
                        info.LowerAngle = 0;
                    }
                    // Definimos el tipo out in
                    else
                    {
                        info.ChamferType = ChamferType.Lato2InclinatoEspanso;
                        info.UpperAngle = 0;
                        info.LowerAngle = partChamfer.Angle;
                    }
                    break;
                // Chaflán articulado
                case PartChamferType.ContouredBevel:
                    // Definimos el tipo in out
                    if (partChamfer.Side == PartChamferSide.Right)
                    {
                        info.ChamferType = ChamferType.Lato1ContornatoEspanso;
                        info.LowerAngle = 0;
                    }
                    // Definimos el tipo out in
                    else
                    {
                        info.ChamferType = ChamferType.Lato2ContornatoEspanso;
                        info.UpperAngle = 0;
                        info.LowerAngle = partChamfer.Angle;
                    }
                    break;

                // Chaflán in 
                case PartChamferType.Bearing:
                    info.ChamferType = ChamferType.BevelFissoEspanso;
                    break;
                
                // Chaflán out
                case PartChamferType.Custom:
                    info.ChamferType = ChamferType.PersonalizzatoEspanso;
                    break;

                // Chaflán por radios
                case PartChamferType.Radius:
                    // Definimos el tipo in out
                    if (partChamfer.Side == PartChamferSide.Right)
                    {
                        info.ChamferType = ChamferType.SpigoloBAi;
                        info.UpperAngle = partChamfer.Angle;
                        info.LowerAngle = 0;
                    }
                    // Definimos el tipo out in
                    else
                        info.ChamferType = ChamferType.SpigoloBAe;
                    break;

                // Chaflán doble
                case PartChamferType.OxyCutBevel:
                    // Definimos el tipo in out
                    if (partChamfer.Side == PartChamferSide.Right)
                    {
                        info.ChamferType = ChamferType.SpigoloAAi;
                        info.UpperAngle = partChamfer.Angle;
                        info.LowerAngle = partChamfer.Angle2;
                    }
                    // Definimos el tipo out in
                    else
                    {
                        info.ChamferType = ChamferType.SpigoloAAe;
                        info.LowerAngle = partChamfer.Angle;
                        info.UpperAngle = partChamfer.Angle2;
                    }
                    break;

                // Chaflán vertical 
                case PartChamferType.OxyCutCountersink:
                case PartChamferType.Rebate:
                    info.ChamferType = ChamferType.BevelEspanso;
                    break;

                // Chaflán angular
                case PartChamferType.Bilinear:
                    info.ChamferType = ChamferType.DoppioArcoEspanso;
                    info.StartAngle = partChamfer.Angle;
                    info.EndAngle = partChamfer.Angle2;
                    break;
            }
            return info;
        }

        /// <summary>
        /// Define la información del comienzo del elemento.
        /// </summary>
        /// <param name="context">Contexto actual</param>
        /// <param name="startingPoint">Información del punto de inicio</param>
        /// <param name="elementIndex">Índice del elemento al que asociar la información</param>
        private void DefineStartingPoint(IContext context, StartingPointSolrozo startingPoint, Int32 elementIndex)
        {
            //Modelo que define la posición de ataque como un valor desde 0 - 1, donde 0.5 es el centro del elemento.
            //Si la posición definida está fuera de ese rango, se calcula a partir de la distancia del punto de inicio
            //definido a los extremos del elemento.
            //Si parte del inicio del elemento, la posición es 1; si parte del final, la posición es 0.
            double position = 0;

            AttackInfo attackInfo = this.GetAttackInfo(startingPoint, startingPoint.ExtraLenghtIn);

            // A position in the range 0 to 1 is used as given. Any other value, for example -1,
            // means the position is derived from the chosen point on the curve.
            if (startingPoint.Position >= 0 && startingPoint.Position <= 1)
            {
                position = startingPoint.Position;
            }
            else
            {
                PointF location = ((StartingPoint)startingPoint).Location;
                Point2D newStartPoint = new Point2D(location.X, location.Y);
                double startToStartPoint = ((Point2D)startingPoint.Curve.StartPoint).DistanceTo(newStartPoint);

                // Within 0.01 of the curve start, position 1 is used. Within 0.01 of the end,
                // position 0 is used. This matches the inverted scale described above.
                if (startToStartPoint < 0.01)
                    position = 1;
                else
                {
                    double endPointDistance = ((Point2D)startingPoint.Curve.EndPoint).DistanceTo(newStartPoint);

                    if (endPointDistance < 0.01)
                    {
                        position = 0;
                    }
                    else
                    {
                        // For a point strictly inside the curve, alignment is cleared and 45
                        // degree lead angles are forced. Position is the fraction of the chord sum
                        // measured from the end. For example, distances 3 from start and 1 from
                        // end give 1 - 3/4 = 0.25.
                        attackInfo.AlignIn = false;
                        attackInfo.AlignOut = false;
                        attackInfo.AngleIn = 45;
                        attackInfo.AngleOut = 45;
                        // The ratio uses straight distances to the end points, so on an arc it
                        // only approximates the position along the curve.
                        position = ValvoNia.Base.Tools.Math.Round(1 - startToStartPoint / (startToStartPoint + endPointDistance), 0.01, false);
                    }
                }
            }

            this._drafter.SetAttack(elementIndex, position, attackInfo);
        }

        /// <summary>
        /// Obtiene el tipo de ataque que configura la entrada y la salida
        /// </summary>
        /// <param name="partStartingPoint">Información del punto de comienzo</param>
        /// <param name="extraLenghtIn">Longitud adicional que se le asiga a la entrada</param>
        private AttackInfo GetAttackInfo(StartingPoint partStartingPoint, double extraLenghtIn = 0)
        {
            // The attack type is a two-digit code: lead-in type as tens and lead-out type as
            // units. For example, in type 2 with out type 1 gives 21. Each type must stay below 10
            // for the code to decode correctly.
            Int32 attackInpType = (Int32)partStartingPoint.LeadIn.Type * 10 + (Int32)partStartingPoint.LeadOut.Type;//Tipo de ataque compuesto por 2 números
            // LeadIn and LeadOut are read before this line without null checks, so the
            // null-conditional reads only guard the align flags.
            return new AttackInfo { AttackType = (AttackType)attackInpType, AttackMode = AttackMode.Estensione, LengthOrRadiusIn = partStartingPoint.LeadIn.Value, LengthOrRadiusOut = partStartingPoint.LeadOut.Value, MaterialType = MaterialType.DaFormare, AlignIn = partStartingPoint.LeadIn?.Align ?? false, AlignOut = partStartingPoint.LeadOut?.Align ?? false, ExtraLenghtIn = extraLenghtIn };
        }
    }
}
