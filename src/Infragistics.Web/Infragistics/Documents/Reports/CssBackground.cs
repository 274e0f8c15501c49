using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Design;
using System.Collections;
using System.Web.UI;
using System.ComponentModel;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
namespace Infragistics.Documents.Reports
{
	/// <summary>
	/// This holds the separate background parts with their !important flags, fed by
	/// CssAnalyzer.LoadAttributes, and writes them back out as CSS text.
	/// </summary>
	internal class CssBackground : ICssStyleAttribute
	{
		// bool values to keep track of which values were specifically marked important
		private bool attachmentImportant;
		private bool colorImportant;
		private bool imageImportant;
		private bool positionsImportant;
		private bool repeatImportant;
		private bool overallImportant;

		// variables to represent the properies of the background styles
		private BackgroundAttachment attachment;
		private Color color;
		private String image;
		private ArrayList positions = new ArrayList();
		private BackgroundRepeat repeat;


		/// <summary>
		/// Parameterless constructor.
		/// </summary>
		public CssBackground()
		{

		}

		/// <summary>
		/// This method allows for the setting of properties not normally accepted by the PropertyDescriptor
		/// design-time attribtues. A big hack to get around some UITypeEditors not using
		/// string representations of color.
		/// </summary>
		/// <param name="attribute"></param>
		/// <param name="prop2"></param>
		/// <param name="prop3"></param>
		public void SetProperty(CssAttribute attribute, string prop2, string prop3)
		{
			string tempValue = attribute.Value;

			if (prop2.Length > 0)
			{
				bool important = attribute.Important;
				if (prop2 == "color")
				{
					try
					{
						// The important flag is set before the colour is parsed, so it is kept
						// even when neither parse succeeds and the colour is unchanged.
						colorImportant = important;
						color = ColorTranslator.FromHtml(tempValue);
					}
					catch
					{
						try
						{
							color = Color.FromName(tempValue);
						}
						catch
						{
						}
					}
				}
				else if (prop2 == "image")
				{
					// strip the url out of the string representation
					// which can include all of the following url() url("") url('')
					image = tempValue.ToLower().Replace("url(", "").Replace(")", "").Replace(";", "");
					while (image.StartsWith(" "))
					{
						image = image.Remove(0, 1);
					}

					imageImportant = important;
				}
				else if (prop2 == "position")
				{
					// Each token that names a BackgroundPosition, or that parses as a Unit, is
					// appended. Positions build up over repeated declarations rather than
					// replacing earlier ones.
					string[] temp = tempValue.Split(new char[] { ' ' });

					foreach (string str in temp)
					{
						string temp2 = str.Replace(" ", "");
						if (temp2.Length > 0)
						{
							try
							{
								object enumVal = Enum.Parse(typeof(BackgroundPosition), temp2, true);

								positions.Add(enumVal);
							}
							catch
							{
								try
								{
									Unit unitVal = Unit.Parse(temp2.ToString());

									positions.Add(unitVal);
								}
								catch
								{
								}
							}
						}
					}
					positionsImportant = important;
				}
				else if (prop2 == "attachment")
				{
					// This throws for unknown values, and LoadAttributes catches the exception and
					// stores the declaration as unhandled.
					attachment = (BackgroundAttachment)Enum.Parse(typeof(BackgroundAttachment), tempValue, true);

					attachmentImportant = important;
				}
				else if (prop2 == "repeat")
				{
					// CSS hyphens map to enum underscores, for example "repeat-x" becomes
					// repeat_x.
					repeat = (BackgroundRepeat)Enum.Parse(typeof(BackgroundRepeat), tempValue.Replace("-", "_"), true);

					repeatImportant = important;
				}

			}
			else
			{
				// In the shorthand, each token is tried in turn as a URL, a position, an
				// attachment, a repeat and then a colour. The first type that matches wins, and
				// an important shorthand marks every part important.
				overallImportant = attribute.Important;
				if (overallImportant)
				{
					attachmentImportant = colorImportant = imageImportant = positionsImportant = repeatImportant = true;
				}

				string[] temp = tempValue.Split(new char[] { ' ' });

				foreach (string str in temp)
				{
					string temp2 = str.Replace(" ", "").Replace("-", "_");
					if (temp2.Length > 0)
					{
						// The check for "url" is case-sensitive, so "URL(...)" falls through to
						// the enum and colour attempts.
						if (temp2.IndexOf("url") > -1)
						{
							image = str.Replace(" ", "").Replace("url(", "").Replace(")", "").Replace(";", "");
							while (image.StartsWith(" "))
							{
								image = image.Remove(0, 1);
							}
						}
						else
						{
							try
							{
								object enumVal = Enum.Parse(typeof(BackgroundPosition), temp2, true);

								positions.Add(enumVal);
							}
							catch
							{
								try
								{
									object enumVal = Enum.Parse(typeof(BackgroundAttachment), temp2, true);

									this.attachment = (BackgroundAttachment)enumVal;
								}
								catch
								{
									try
									{
										object enumVal = Enum.Parse(typeof(BackgroundRepeat), temp2, true);

										this.repeat = (BackgroundRepeat)enumVal;
									}
									catch
									{
										try
										{
											this.color = ColorTranslator.FromHtml(temp2);
										}
										catch
										{
											// This fallback uses the single token and keeps the
											// current colour unless the name is known.
											Color namedColor = Color.FromName(temp2);
											if (namedColor.IsKnownColor)
											{
												this.color = namedColor;
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Overridden ToString method to represent the css attribute in css file format
		/// so that it can be reused in an external css file.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			StringBuilder results = new StringBuilder();


			// The single "background:" line is only written when all five parts are set. Otherwise
			// each part that is set gets its own longhand line with its own important flag.
			if (this.attachment != BackgroundAttachment.Empty &&
				this.color != Color.Empty &&
				this.repeat != BackgroundRepeat.Empty &&
				this.positions.Count > 0 &&
				(this.image != null && this.image.Length > 0))
			{

				string tempImageString;

				if (this.image.Equals("none", StringComparison.InvariantCultureIgnoreCase))
				{
					tempImageString = this.image;
				}
				else
				{
					tempImageString = " url(" + this.image + ")";
				}

				results.Append("\tbackground:" +
					ColorTranslator.ToHtml(this.color) + tempImageString + " " +
					this.repeat.ToString().Replace("_", "-") + " " + this.attachment.ToString() + " ");


				foreach (object position in positions)
				{
					results.Append(position.ToString().ToLower() + " ");
				}

				if(overallImportant)
				{
					results.Append("!important");
				}

				results.Append(";\r\n");

			}
			else
			{
				if (this.attachment != BackgroundAttachment.Empty)
				{
					results.Append("\tbackground-attachment:" + this.attachment.ToString().ToLower());

					if(this.attachmentImportant)
					{
						results.Append(" !important");
					}

					results.Append(";\r\n");
				}
				if (this.color != Color.Empty)
				{
					results.Append("\tbackground-color:" + "" + ColorTranslator.ToHtml(this.color));

					if(this.colorImportant)
					{
						results.Append(" !important");
					}

					results.Append(";\r\n");
				}
				if (this.repeat != BackgroundRepeat.Empty)
				{
					results.Append("\tbackground-repeat:" + this.repeat.ToString().Replace("_", "-").ToLower());

					if(this.repeatImportant)
					{
						results.Append(" !important");
					}

					results.Append(";\r\n");
				}
				// The positions list is shared with any background merged in, so output reflects
				// that list at the time of writing.
				if (this.Positions.Count > 0)
				{
					results.Append("\tbackground-position:");

					foreach (object position in this.Positions)
					{
						results.Append(position.ToString().ToLower() + " ");
					}

					if(this.positionsImportant)
					{
						results.Append(" !important");
					}

					results.Append(";\r\n");
				}
				if (this.image != null && this.image.Length > 0)
				{
					if (this.image.Equals("none", StringComparison.InvariantCultureIgnoreCase))
					{
						results.Append("\tbackground-image:" + this.image);
					}
					else
					{
						results.Append("\tbackground-image: url(" + this.image + ")");
					}

					if(this.imageImportant)
					{
						results.Append(" !important");
					}

					results.Append(";\r\n");
				}
			}

			return results.ToString();
		}

		public BackgroundAttachment Attachment
		{
			get
			{
				return this.attachment;
			}
			set
			{
				this.attachment = value;
			}
		}

		public Color Color
		{
			get
			{
				return this.color;
			}
			set
			{
				this.color = value;
			}
		}

		public String Image
		{
			get
			{
				return this.image;
			}
			set
			{
				this.image = value;
			}

		}
		public ArrayList Positions
		{
			get
			{
				// A setter given null is undone lazily here, so readers never receive null.
				if (this.positions == null)
				{
					this.positions = new ArrayList();
				}
				return this.positions;
			}
			set
			{
				this.positions = value;
			}
		}

		public BackgroundRepeat Repeat
		{
			get
			{
				return this.repeat;
			}
			set
			{
				this.repeat = value;
			}
		}

		public bool HasBackgroundColor
		{
			get
			{
				Color color = this.Color;
				return !color.IsEmpty;
			}
		}

		public bool HasBackgroundImage
		{
			get
			{
				// "none" counts as no image, but it is still written out by ToString.
				return this.Image != null && this.Image.Length > 0 && !this.Image.Equals("none", StringComparison.InvariantCultureIgnoreCase);
			}
		}

		/// <summary>
		/// This method is used internally to merge background properties and to be more robust
		/// in its ability to include all of the different background properties
		/// </summary>
		/// <param name="background"></param>
		public void MergeWith(CssBackground background)
		{
			// Only parts that are set in the other background override this one; empty parts keep
			// their current values.
			if (background.Attachment != BackgroundAttachment.Empty)
			{
				this.Attachment = background.Attachment;
			}
			if (!background.Color.IsEmpty)
			{
				this.Color = background.Color;
			}
			if (!string.IsNullOrEmpty(background.Image))
			{
				this.Image = background.Image;
			}
			if (background.Positions.Count > 0)
			{
				// The other background's positions list is taken by reference, not copied, so
				// later changes to it show in both.
				this.positions = background.Positions;
			}
			if (background.Repeat != BackgroundRepeat.Empty)
			{
				this.Repeat = background.Repeat;
			}
		}
	}
}
