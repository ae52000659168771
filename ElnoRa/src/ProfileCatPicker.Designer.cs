namespace ElnoRa
{
    partial class ProfileCatPicker
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.profileButton9 = new ProfileButton();
            this.profileButton8 = new ProfileButton();
            this.profileButton7 = new ProfileButton();
            this.profileButton6 = new ProfileButton();
            this.profileButton5 = new ProfileButton();
            this.profileButton4 = new ProfileButton();
            this.profileButton3 = new ProfileButton();
            this.profileButton2 = new ProfileButton();
            this.profileButtonS = new ProfileButton();
            this.profileButton1 = new ProfileButton();
            this.profileButtonA = new ProfileButton();
            this.profileButtonR = new ProfileButton();
            this.profileButtonB = new ProfileButton();
            this.profileButtonH = new ProfileButton();
            this.profileButtonD = new ProfileButton();
            this.profileButtonM = new ProfileButton();
            this.profileButtonE = new ProfileButton();
            this.profileButtonX = new ProfileButton();
            this.profileButtonV = new ProfileButton();
            this.profileButtonW = new ProfileButton();
            this.profileButtonU = new ProfileButton();
            this.profileButtonI = new ProfileButton();
            this.profileButtonJ = new ProfileButton();
            this.profileButtonG = new ProfileButton();
            this.profileButtonT = new ProfileButton();
            this.profileButtonY = new ProfileButton();
            this.profileButtonC = new ProfileButton();
            this.profileButtonP = new ProfileButton();
            this.profileButtonL = new ProfileButton();
            this.profileButtonN = new ProfileButton();
            this.profileButtonF = new ProfileButton();
            this.profileButtonQ = new ProfileButton();
            this.profileButtonO = new ProfileButton();
            this.profileButtonK = new ProfileButton();
            this.profileButtonZ = new ProfileButton();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupPanel1
            // 
            this.groupPanel1.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.groupPanel1.Controls.Add(this.profileButton9);
            this.groupPanel1.Controls.Add(this.profileButton8);
            this.groupPanel1.Controls.Add(this.profileButton7);
            this.groupPanel1.Controls.Add(this.profileButton6);
            this.groupPanel1.Controls.Add(this.profileButton5);
            this.groupPanel1.Controls.Add(this.profileButton4);
            this.groupPanel1.Controls.Add(this.profileButton3);
            this.groupPanel1.Controls.Add(this.profileButton2);
            this.groupPanel1.Controls.Add(this.profileButtonS);
            this.groupPanel1.Controls.Add(this.profileButton1);
            this.groupPanel1.Controls.Add(this.profileButtonA);
            this.groupPanel1.Controls.Add(this.profileButtonR);
            this.groupPanel1.Controls.Add(this.profileButtonB);
            this.groupPanel1.Controls.Add(this.profileButtonH);
            this.groupPanel1.Controls.Add(this.profileButtonD);
            this.groupPanel1.Controls.Add(this.profileButtonM);
            this.groupPanel1.Controls.Add(this.profileButtonE);
            this.groupPanel1.Controls.Add(this.profileButtonX);
            this.groupPanel1.Controls.Add(this.profileButtonV);
            this.groupPanel1.Controls.Add(this.profileButtonW);
            this.groupPanel1.Controls.Add(this.profileButtonU);
            this.groupPanel1.Controls.Add(this.profileButtonI);
            this.groupPanel1.Controls.Add(this.profileButtonJ);
            this.groupPanel1.Controls.Add(this.profileButtonG);
            this.groupPanel1.Controls.Add(this.profileButtonT);
            this.groupPanel1.Controls.Add(this.profileButtonY);
            this.groupPanel1.Controls.Add(this.profileButtonC);
            this.groupPanel1.Controls.Add(this.profileButtonP);
            this.groupPanel1.Controls.Add(this.profileButtonL);
            this.groupPanel1.Controls.Add(this.profileButtonN);
            this.groupPanel1.Controls.Add(this.profileButtonF);
            this.groupPanel1.Controls.Add(this.profileButtonQ);
            this.groupPanel1.Controls.Add(this.profileButtonO);
            this.groupPanel1.Controls.Add(this.profileButtonK);
            this.groupPanel1.Controls.Add(this.profileButtonZ);
            this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupPanel1.Location = new System.Drawing.Point(0, 0);
            this.groupPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.ShowFocusRectangle = true;
            this.groupPanel1.Size = new System.Drawing.Size(254, 157);
            // 
            // 
            // 
            this.groupPanel1.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel1.Style.BackColorGradientAngle = 90;
            this.groupPanel1.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel1.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderBottomWidth = 1;
            this.groupPanel1.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel1.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderLeftWidth = 1;
            this.groupPanel1.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderRightWidth = 1;
            this.groupPanel1.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel1.Style.BorderTopWidth = 1;
            this.groupPanel1.Style.CornerDiameter = 4;
            this.groupPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel1.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel1.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel1.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            // 
            // 
            // 
            this.groupPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // 
            // 
            this.groupPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel1.TabIndex = 0;
            // 
            // profileButton9
            // 
            this.profileButton9.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.profileButton9.AntiAlias = true;
            this.profileButton9.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.profileButton9.Location = new System.Drawing.Point(189, 123);
            this.profileButton9.Name = "profileButton9";
            this.profileButton9.ProfileCategory = ValvoNia.Base.Enums.Profile_Category._9;
            this.profileButton9.Size = new System.Drawing.Size(25, 25);
            this.profileButton9.TabIndex = 94;
            this.profileButton9.TabStop = false;
            // 
            // profileButton8
            // 
            this.profileButton8.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.profileButton8.AntiAlias = true;
            this.profileButton8.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.profileButton8.Location = new System.Drawing.Point(158, 123);
            this.profileButton8.Name = "profileButton8";
            this.profileButton8.ProfileCategory = ValvoNia.Base.Enums.Profile_Category._8;
            this.profileButton8.Size = new System.Drawing.Size(25, 25);
            this.profileButton8.TabIndex = 94;
            this.profileButton8.TabStop = false;
            // 
            // profileButton7
            // 
            this.profileButton7.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.profileButton7.AntiAlias = true;
            this.profileButton7.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.profileButton7.Location = new System.Drawing.Point(127, 123);
            this.profileButton7.Name = "profileButton7";
            this.profileButton7.ProfileCategory = ValvoNia.Base.Enums.Profile_Category._7;
            this.profileButton7.Size = new System.Drawing.Size(25, 25);
            this.profileButton7.TabIndex = 94;
            this.profileButton7.TabStop = false;
            // 
            // profileButton6
            // 
            this.profileButton6.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.profileButton6.AntiAlias = true;
            this.profileButton6.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.profileButton6.Location = new System.Drawing.Point(96, 123);
            this.profileButton6.Name = "profileButton6";
            this.profileButton6.ProfileCategory = ValvoNia.Base.Enums.Profile_Category._6;
            this.profileButton6.Size = new System.Drawing.Size(25, 25);
            this.profileButton6.TabIndex = 94;
            this.profileButton6.TabStop = false;
            // 
            // profileButton5
            // 
            this.profileButton5.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.profileButton5.AntiAlias = true;
            this.profileButton5.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.profileButton5.Location = new System.Drawing.Point(65, 123);
            this.profileButton5.Name = "profileButton5";
            this.profileButton5.ProfileCategory = ValvoNia.Base.Enums.Profile_Category._5;
            this.profileButton5.Size = new System.Drawing.Size(25, 25);
            this.profileButton5.TabIndex = 94;
            this.profileButton5.TabStop = false;
            // 
            // profileButton4
            // 
            this.profileButton4.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.profileButton4.AntiAlias = true;
            this.profileButton4.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.profileButton4.Location = new System.Drawing.Point(158, 93);
            this.profileButton4.Name = "profileButton4";
            this.profileButton4.ProfileCategory = ValvoNia.Base.Enums.Profile_Category._4;
            this.profileButton4.Size = new System.Drawing.Size(25, 25);
            this.profileButton4.TabIndex = 94;
            this.profileButton4.TabStop = false;
            // 
            // profileButton3
            // 
            this.profileButton3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.profileButton3.AntiAlias = true;
            this.profileButton3.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.profileButton3.Location = new System.Drawing.Point(158, 63);
            this.profileButton3.Name = "profileButton3";
            this.profileButton3.ProfileCategory = ValvoNia.Base.Enums.Profile_Category._3;
            this.profileButton3.Size = new System.Drawing.Size(25, 25);
            this.profileButton3.TabIndex = 93;
            this.profileButton3.TabStop = false;
            // 
            // profileButton2
            // 
            this.profileButton2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.profileButton2.AntiAlias = true;
            this.profileButton2.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.profileButton2.Location = new System.Drawing.Point(127, 63);
            this.profileButton2.Name = "profileButton2";
            this.profileButton2.ProfileCategory = ValvoNia.Base.Enums.Profile_Category._2;
            this.profileButton2.Size = new System.Drawing.Size(25, 25);
            this.profileButton2.TabIndex = 92;
            this.profileButton2.TabStop = false;
            // 
            // profileButtonS
            // 
            this.profileButtonS.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.profileButtonS.AntiAlias = true;
            this.profileButtonS.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.profileButtonS.Location = new System.Drawing.Point(220, 3);
            this.profileButtonS.Name = "profileButtonS";
            this.profileButtonS.ProfileCategory = ValvoNia.Base.Enums.Profile_Category.S;
            this.profileButtonS.Size = new System.Drawing.Size(25, 25);
            this.profileButtonS.TabIndex = 72;
            this.profileButtonS.TabStop = false;
            // 
            // profileButton1
            // 
            this.profileButton1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.profileButton1.AntiAlias = true;
            this.profileButton1.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.profileButton1.Location = new System.Drawing.Point(220, 93);
            this.profileButton1.Name = "profileButton1";
            this.profileButton1.ProfileCategory = ValvoNia.Base.Enums.Profile_Category._1;
            this.profileButton1.Size = new System.Drawing.Size(25, 25);
            this.profileButton1.TabIndex = 91;
            this.profileButton1.TabStop = false;
            // 
            // profileButtonA
            // 
            this.profileButtonA.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.profileButtonA.AntiAlias = true;
            this.profileButtonA.Checked = true;
            this.profileButtonA.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.profileButtonA.Location = new System.Drawing.Point(3, 3);
            this.profileButtonA.Name = "profileButtonA";
            this.profileButtonA.ProfileCategory = ValvoNia.Base.Enums.Profile_Category.A;
            this.profileButtonA.Size = new System.Drawing.Size(25, 25);
            this.profileButtonA.TabIndex = 65;
            this.profileButtonA.TabStop = false;
            // 
            // profileButtonR
            // 
            this.profileButtonR.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.profileButtonR.AntiAlias = true;
            this.profileButtonR.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.profileButtonR.Location = new System.Drawing.Point(65, 93);
            this.profileButtonR.Name = "profileButtonR";
            this.profileButtonR.ProfileCategory = ValvoNia.Base.Enums.Profile_Category.R;
            this.profileButtonR.Size = new System.Drawing.Size(25, 25);
            this.profileButtonR.TabIndex = 90;
            this.profileButtonR.TabStop = false;
            // 
            // profileButtonB
            // 
            this.profileButtonB.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.profileButtonB.AntiAlias = true;
            this.profileButtonB.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.profileButtonB.Location = new System.Drawing.Point(34, 3);
            this.profileButtonB.Name = "profileButtonB";
            this.profileButtonB.ProfileCategory = ValvoNia.Base.Enums.Profile_Category.B;
            this.profileButtonB.Size = new System.Drawing.Size(25, 25);
            this.profileButtonB.TabIndex = 66;
            this.profileButtonB.TabStop = false;
            // 
            // profileButtonH
            // 
            this.profileButtonH.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.profileButtonH.AntiAlias = true;
            this.profileButtonH.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.profileButtonH.Location = new System.Drawing.Point(34, 93);
            this.profileButtonH.Name = "profileButtonH";
            this.profileButtonH.ProfileCategory = ValvoNia.Base.Enums.Profile_Category.H;
            this.profileButtonH.Size = new System.Drawing.Size(25, 25);
            this.profileButtonH.TabIndex = 89;
            this.profileButtonH.TabStop = false;
            // 
            // profileButtonD
            // 
            this.profileButtonD.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.profileButtonD.AntiAlias = true;
            this.profileButtonD.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.profileButtonD.Location = new System.Drawing.Point(65, 3);
            this.profileButtonD.Name = "profileButtonD";
            this.profileButtonD.ProfileCategory = ValvoNia.Base.Enums.Profile_Category.D;
            this.profileButtonD.Size = new System.Drawing.Size(25, 25);
            this.profileButtonD.TabIndex = 67;
            this.profileButtonD.TabStop = false;
            // 
            // profileButtonM
            // 
            this.profileButtonM.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.profileButtonM.AntiAlias = true;
            this.profileButtonM.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.profileButtonM.Location = new System.Drawing.Point(3, 93);
            this.profileButtonM.Name = "profileButtonM";
            this.profileButtonM.ProfileCategory = ValvoNia.Base.Enums.Profile_Category.M;
            this.profileButtonM.Size = new System.Drawing.Size(25, 25);
            this.profileButtonM.TabIndex = 88;
            this.profileButtonM.TabStop = false;
            // 
            // profileButtonE
            // 
            this.profileButtonE.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.profileButtonE.AntiAlias = true;
            this.profileButtonE.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.profileButtonE.Location = new System.Drawing.Point(96, 3);
            this.profileButtonE.Name = "profileButtonE";
            this.profileButtonE.ProfileCategory = ValvoNia.Base.Enums.Profile_Category.E;
            this.profileButtonE.Size = new System.Drawing.Size(25, 25);
            this.profileButtonE.TabIndex = 68;
            this.profileButtonE.TabStop = false;
            // 
            // profileButtonX
            // 
            this.profileButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.profileButtonX.AntiAlias = true;
            this.profileButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.profileButtonX.Location = new System.Drawing.Point(220, 63);
            this.profileButtonX.Name = "profileButtonX";
            this.profileButtonX.ProfileCategory = ValvoNia.Base.Enums.Profile_Category.X;
            this.profileButtonX.Size = new System.Drawing.Size(25, 25);
            this.profileButtonX.TabIndex = 87;
            this.profileButtonX.TabStop = false;
            // 
            // profileButtonV
            // 
            this.profileButtonV.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.profileButtonV.AntiAlias = true;
            this.profileButtonV.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.profileButtonV.Location = new System.Drawing.Point(127, 3);
            this.profileButtonV.Name = "profileButtonV";
            this.profileButtonV.ProfileCategory = ValvoNia.Base.Enums.Profile_Category.V;
            this.profileButtonV.Size = new System.Drawing.Size(25, 25);
            this.profileButtonV.TabIndex = 69;
            this.profileButtonV.TabStop = false;
            // 
            // profileButtonW
            // 
            this.profileButtonW.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.profileButtonW.AntiAlias = true;
            this.profileButtonW.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.profileButtonW.Location = new System.Drawing.Point(189, 63);
            this.profileButtonW.Name = "profileButtonW";
            this.profileButtonW.ProfileCategory = ValvoNia.Base.Enums.Profile_Category.W;
            this.profileButtonW.Size = new System.Drawing.Size(25, 25);
            this.profileButtonW.TabIndex = 86;
            this.profileButtonW.TabStop = false;
            // 
            // profileButtonU
            // 
            this.profileButtonU.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.profileButtonU.AntiAlias = true;
            this.profileButtonU.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.profileButtonU.Location = new System.Drawing.Point(158, 3);
            this.profileButtonU.Name = "profileButtonU";
            this.profileButtonU.ProfileCategory = ValvoNia.Base.Enums.Profile_Category.U;
            this.profileButtonU.Size = new System.Drawing.Size(25, 25);
            this.profileButtonU.TabIndex = 70;
            this.profileButtonU.TabStop = false;
            // 
            // profileButtonI
            // 
            this.profileButtonI.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.profileButtonI.AntiAlias = true;
            this.profileButtonI.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.profileButtonI.Location = new System.Drawing.Point(127, 93);
            this.profileButtonI.Name = "profileButtonI";
            this.profileButtonI.ProfileCategory = ValvoNia.Base.Enums.Profile_Category.I;
            this.profileButtonI.Size = new System.Drawing.Size(25, 25);
            this.profileButtonI.TabIndex = 85;
            this.profileButtonI.TabStop = false;
            // 
            // profileButtonJ
            // 
            this.profileButtonJ.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.profileButtonJ.AntiAlias = true;
            this.profileButtonJ.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.profileButtonJ.Location = new System.Drawing.Point(189, 3);
            this.profileButtonJ.Name = "profileButtonJ";
            this.profileButtonJ.ProfileCategory = ValvoNia.Base.Enums.Profile_Category.J;
            this.profileButtonJ.Size = new System.Drawing.Size(25, 25);
            this.profileButtonJ.TabIndex = 71;
            this.profileButtonJ.TabStop = false;
            // 
            // profileButtonG
            // 
            this.profileButtonG.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.profileButtonG.AntiAlias = true;
            this.profileButtonG.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.profileButtonG.Location = new System.Drawing.Point(96, 63);
            this.profileButtonG.Name = "profileButtonG";
            this.profileButtonG.ProfileCategory = ValvoNia.Base.Enums.Profile_Category.G;
            this.profileButtonG.Size = new System.Drawing.Size(25, 25);
            this.profileButtonG.TabIndex = 84;
            this.profileButtonG.TabStop = false;
            // 
            // profileButtonT
            // 
            this.profileButtonT.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.profileButtonT.AntiAlias = true;
            this.profileButtonT.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.profileButtonT.Location = new System.Drawing.Point(3, 33);
            this.profileButtonT.Name = "profileButtonT";
            this.profileButtonT.ProfileCategory = ValvoNia.Base.Enums.Profile_Category.T;
            this.profileButtonT.Size = new System.Drawing.Size(25, 25);
            this.profileButtonT.TabIndex = 73;
            this.profileButtonT.TabStop = false;
            // 
            // profileButtonY
            // 
            this.profileButtonY.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.profileButtonY.AntiAlias = true;
            this.profileButtonY.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.profileButtonY.Location = new System.Drawing.Point(65, 63);
            this.profileButtonY.Name = "profileButtonY";
            this.profileButtonY.ProfileCategory = ValvoNia.Base.Enums.Profile_Category.Y;
            this.profileButtonY.Size = new System.Drawing.Size(25, 25);
            this.profileButtonY.TabIndex = 83;
            this.profileButtonY.TabStop = false;
            // 
            // profileButtonC
            // 
            this.profileButtonC.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.profileButtonC.AntiAlias = true;
            this.profileButtonC.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.profileButtonC.Location = new System.Drawing.Point(34, 33);
            this.profileButtonC.Name = "profileButtonC";
            this.profileButtonC.ProfileCategory = ValvoNia.Base.Enums.Profile_Category.C;
            this.profileButtonC.Size = new System.Drawing.Size(25, 25);
            this.profileButtonC.TabIndex = 74;
            this.profileButtonC.TabStop = false;
            // 
            // profileButtonP
            // 
            this.profileButtonP.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.profileButtonP.AntiAlias = true;
            this.profileButtonP.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.profileButtonP.Location = new System.Drawing.Point(34, 63);
            this.profileButtonP.Name = "profileButtonP";
            this.profileButtonP.ProfileCategory = ValvoNia.Base.Enums.Profile_Category.P;
            this.profileButtonP.Size = new System.Drawing.Size(25, 25);
            this.profileButtonP.TabIndex = 82;
            this.profileButtonP.TabStop = false;
            // 
            // profileButtonL
            // 
            this.profileButtonL.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.profileButtonL.AntiAlias = true;
            this.profileButtonL.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.profileButtonL.Location = new System.Drawing.Point(65, 33);
            this.profileButtonL.Name = "profileButtonL";
            this.profileButtonL.ProfileCategory = ValvoNia.Base.Enums.Profile_Category.L;
            this.profileButtonL.Size = new System.Drawing.Size(25, 25);
            this.profileButtonL.TabIndex = 75;
            this.profileButtonL.TabStop = false;
            // 
            // profileButtonN
            // 
            this.profileButtonN.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.profileButtonN.AntiAlias = true;
            this.profileButtonN.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.profileButtonN.Location = new System.Drawing.Point(3, 63);
            this.profileButtonN.Name = "profileButtonN";
            this.profileButtonN.ProfileCategory = ValvoNia.Base.Enums.Profile_Category.N;
            this.profileButtonN.Size = new System.Drawing.Size(25, 25);
            this.profileButtonN.TabIndex = 81;
            this.profileButtonN.TabStop = false;
            // 
            // profileButtonF
            // 
            this.profileButtonF.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.profileButtonF.AntiAlias = true;
            this.profileButtonF.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.profileButtonF.Location = new System.Drawing.Point(96, 33);
            this.profileButtonF.Name = "profileButtonF";
            this.profileButtonF.ProfileCategory = ValvoNia.Base.Enums.Profile_Category.F;
            this.profileButtonF.Size = new System.Drawing.Size(25, 25);
            this.profileButtonF.TabIndex = 76;
            this.profileButtonF.TabStop = false;
            // 
            // profileButtonQ
            // 
            this.profileButtonQ.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.profileButtonQ.AntiAlias = true;
            this.profileButtonQ.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.profileButtonQ.Location = new System.Drawing.Point(220, 33);
            this.profileButtonQ.Name = "profileButtonQ";
            this.profileButtonQ.ProfileCategory = ValvoNia.Base.Enums.Profile_Category.Q;
            this.profileButtonQ.Size = new System.Drawing.Size(25, 25);
            this.profileButtonQ.TabIndex = 80;
            this.profileButtonQ.TabStop = false;
            // 
            // profileButtonO
            // 
            this.profileButtonO.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.profileButtonO.AntiAlias = true;
            this.profileButtonO.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.profileButtonO.Location = new System.Drawing.Point(127, 33);
            this.profileButtonO.Name = "profileButtonO";
            this.profileButtonO.ProfileCategory = ValvoNia.Base.Enums.Profile_Category.O;
            this.profileButtonO.Size = new System.Drawing.Size(25, 25);
            this.profileButtonO.TabIndex = 77;
            this.profileButtonO.TabStop = false;
            // 
            // profileButtonK
            // 
            this.profileButtonK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.profileButtonK.AntiAlias = true;
            this.profileButtonK.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.profileButtonK.Location = new System.Drawing.Point(189, 33);
            this.profileButtonK.Name = "profileButtonK";
            this.profileButtonK.ProfileCategory = ValvoNia.Base.Enums.Profile_Category.K;
            this.profileButtonK.Size = new System.Drawing.Size(25, 25);
            this.profileButtonK.TabIndex = 79;
            this.profileButtonK.TabStop = false;
            // 
            // profileButtonZ
            // 
            this.profileButtonZ.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.profileButtonZ.AntiAlias = true;
            this.profileButtonZ.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.profileButtonZ.Location = new System.Drawing.Point(158, 33);
            this.profileButtonZ.Name = "profileButtonZ";
            this.profileButtonZ.ProfileCategory = ValvoNia.Base.Enums.Profile_Category.Z;
            this.profileButtonZ.Size = new System.Drawing.Size(25, 25);
            this.profileButtonZ.TabIndex = 78;
            this.profileButtonZ.TabStop = false;
            // 
            // ProfileCatPicker
            // 
            this.Controls.Add(this.groupPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MaximumSize = new System.Drawing.Size(254, 157);
            this.MinimumSize = new System.Drawing.Size(254, 157);
            this.Name = "ProfileCatPicker";
            this.Size = new System.Drawing.Size(254, 157);
            this.groupPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private ProfileButton profileButtonS;
        private ProfileButton profileButton1;
        private ProfileButton profileButtonA;
        private ProfileButton profileButtonR;
        private ProfileButton profileButtonB;
        private ProfileButton profileButtonH;
        private ProfileButton profileButtonD;
        private ProfileButton profileButtonM;
        private ProfileButton profileButtonE;
        private ProfileButton profileButtonX;
        private ProfileButton profileButtonV;
        private ProfileButton profileButtonW;
        private ProfileButton profileButtonU;
        private ProfileButton profileButtonI;
        private ProfileButton profileButtonJ;
        private ProfileButton profileButtonG;
        private ProfileButton profileButtonT;
        private ProfileButton profileButtonY;
        private ProfileButton profileButtonC;
        private ProfileButton profileButtonP;
        private ProfileButton profileButtonL;
        private ProfileButton profileButtonN;
        private ProfileButton profileButtonF;
        private ProfileButton profileButtonQ;
        private ProfileButton profileButtonO;
        private ProfileButton profileButtonK;
        private ProfileButton profileButtonZ;
        private ProfileButton profileButton4;
        private ProfileButton profileButton3;
        private ProfileButton profileButton2;
        private ProfileButton profileButton5;
        private ProfileButton profileButton6;
        private ProfileButton profileButton7;
        private ProfileButton profileButton8;
        private ProfileButton profileButton9;
    }
}
