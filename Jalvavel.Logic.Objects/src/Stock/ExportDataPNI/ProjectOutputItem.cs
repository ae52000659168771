/*
 * Holds one project output record of project, section name, type and weight, and its constructor
 * starts the strings empty and Weight at zero so that no property is null.
 */
using System;

namespace Jalvavel.Logic.Objects.Stock.ExportDataPNI
{
	public class ProjectOutputItem
	{
		private string project;

		private double weight;

		private string type;

		private string sectionName;

		public string Project
		{
			get
			{
				return this.project;
			}
			set
			{
				this.project = value;
			}
		}

		public double Weight
		{
			get
			{
				return this.weight;
			}
			set
			{
				this.weight = value;
			}
		}

		public string Type
		{
			get
			{
				return this.type;
			}
			set
			{
				this.type = value;
			}
		}

		public string SectionName
		{
			get
			{
				return this.sectionName;
			}
			set
			{
				this.sectionName = value;
			}
		}

		public ProjectOutputItem()
		{
			this.Project = "";
			this.SectionName = "";
			this.Type = "";
			this.Weight = 0.0;
		}
	}
}
