/*
 * Rewrites the assembly versions recorded in the .resx files of a Visual Studio project.
 * ConvertResXFileFromProject fills a shared table that maps assembly short names to versions from
 * the ProductInfo list. It then reads the project XML for .resx entries and hands each one to
 * ConvertResX, which edits type attributes, '>>…Type' values and binary-serialized values in
 * place, then saves unless simulating. The binder and AssemblyResolver read the same static table,
 * so the table must be filled before any conversion, and only one conversion should run at a time.
 * Progress goes out through StatusChanged, and Abort stops the loop between project entries.
 */
namespace ResourceUpdater
{
	using System;
	using System.Xml;
	using System.Collections;
	using System.Text;
	using System.IO;
	using System.Reflection;
	using System.Reflection.Emit;
	using System.Resources;
	using System.Windows.Forms;
	using System.Runtime.Serialization.Formatters.Binary;
	using System.Runtime.Serialization;

	/// <summary>
	/// Pairs a target version with the short assembly names it applies to; each name becomes a key
	/// in the converter's version table.
	/// </summary>
	[Serializable]
	public class ProductInfo
	{

		public ProductInfo(string description, string[] assemblies, string version)
		{
			m_description = description;
			m_assemblies = assemblies;
			m_version = version;
		}

		/// <summary>
		/// The copy shares the Assemblies array with the template, because array assignment copies
		/// only the reference, so changing an element through one is seen by the other.
		/// </summary>
		public ProductInfo(ProductInfo template)
		{
			m_description = template.m_description;
			m_assemblies = template.m_assemblies;
			m_version = template.m_version;
		}

		public string Description
		{
			get
			{
				return m_description;
			}
			set
			{
				m_description = value;
			}
		}

		public string Version
		{
			get
			{
				return m_version;
			}
			set
			{
				m_version = value;
			}
		}

		public string[] Assemblies
		{
			get
			{
				return m_assemblies;
			}
			set
			{
				m_assemblies = value;
			}
		}

		private string m_description = string.Empty;
		private string m_version = string.Empty;
		private string[] m_assemblies = new string[] {};
	}
	#region StatusChangedEvent
	/// <summary>
	/// Provides data for the ResX converter's StatusChanged event.
	/// </summary>
	[Serializable]
	public class StatusChangedEventArgs : EventArgs
	{
		private string m_status;
		private bool m_newStatus;

		/// <summary>
		/// Creates a StatusChangedEventArgs with the given status and status type.
		/// </summary>
		public StatusChangedEventArgs(string status, bool newStatus)
		{
			m_status = status;
			m_newStatus = newStatus;
		}

		/// <summary>
		/// Gets the status.
		/// </summary>
		public string Status
		{
			get { return m_status; }
		}

		/// <summary>
		/// Gets the status type.
		/// </summary>
		public bool NewStatus
		{
			get { return m_newStatus; }
		}
	}

	/// <summary>
	/// Represent a method that will be called when ResX converter's status changes.
	/// </summary>
	public delegate void StatusChangedEventHandler(object sender, StatusChangedEventArgs e);
	#endregion

	/// <summary>
	/// Provides a function to change the .NET framework version used by resource files of a project.
	/// </summary>
	public class ResXFileConverter : MarshalByRefObject
	{
		private static Hashtable m_loadedAssemblies = new Hashtable();
		/// <summary>
		/// Maps an assembly short name to its replacement version string. It is static so the
		/// nested binder can reach it through AssemblyResolver without an instance, which also
		/// means every converter instance shares it.
		/// </summary>
		private static Hashtable m_newVersion = new Hashtable();

		/// <summary>
		/// Set by Abort and polled once per project entry; reset at the start of every run.
		/// </summary>
		private bool m_processAborted = false;

		/// <summary>
		/// Used while deserializing binary resx values so that each type is loaded from the
		/// assembly version in the table rather than the version written in the payload.
		/// </summary>
		private class DeserializationBinderToDesiredVersion : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				Type typeToDeserialize = null;

				// For example, 'System.Drawing, Version=1.0.3300.0, Culture=neutral' comes back
				// with the new version when System.Drawing is a table key; names of unlisted
				// assemblies pass through unchanged.
				string tmpAssemblyName = ResXFileConverter.AssemblyResolver(assemblyName);

				typeToDeserialize = Type.GetType(String.Format("{0}, {1}",
					typeName, tmpAssemblyName));

				return typeToDeserialize;
			}
		}

		/// <summary>
		/// Assembly loader that resolves assembly to the specified version.
		/// </summary>
		/// <param name="oldAssemblyName">Assembly name source.</param>
		/// <returns>New assembly name.</returns>
		public static string AssemblyResolver(string oldAssemblyName)
		{
			// The short name is the text before the first comma (the whole string when there is
			// none), trimmed. The lookup is case-sensitive because Hashtable uses the default
			// string comparer.
			int commaIndex = oldAssemblyName.IndexOf(",");

			if(commaIndex == -1)
				commaIndex = oldAssemblyName.Length;

			string shortName = oldAssemblyName.Substring(0, commaIndex).Trim();

			string newVersion = m_newVersion[shortName] as string;

			if(newVersion != null)
				ReplaceVersion(ref oldAssemblyName, newVersion);

			return oldAssemblyName;
		}

		/// <summary>
		/// Returns a child xml node with the specified name.
		/// </summary>
		public static XmlNode GetXmlNode(XmlNodeList xmlNodes, string nodeName)
		{
			// Compares the upper-cased node name with nodeName as given, so callers must pass the
			// name in upper case, e.g. 'ROOT' matches <root>. The first match wins, and null means
			// none matched.
			foreach(XmlNode xmlNode in xmlNodes)
			{
				if(xmlNode.Name.ToUpper() == nodeName)
					return xmlNode;
			}

			return null;
		}

		/// <summary>
		/// Retuns a xml attribute with the specified name.
		/// </summary>
		public static XmlAttribute GetXmlAttribute(XmlAttributeCollection xmlAttributes, string attributeName)
		{
			// Non-element nodes have a null Attributes collection. As with GetXmlNode,
			// attributeName must be upper case.
			if(xmlAttributes == null) 
				return null;

			foreach(XmlAttribute xmlAttribute in xmlAttributes)
			{
				if(xmlAttribute.Name.ToUpper() == attributeName)
					return xmlAttribute;
			}
			return null;
		}

		/// <summary>
		/// Extracts version from a .NET type name.
		/// </summary>
		/// <param name="typeName">Type name.</param>
		/// <returns>Version.</returns>
		public static string GetVersion(string typeName)
		{
			// Tries the capitalised key first, then the lower-case one; e.g. 'System.Drawing,
			// Version=1.0.3300.0, Culture=neutral' yields '1.0.3300.0', and a name without either
			// key yields an empty string.
			string strMatch = "Version=";

			int index = typeName.IndexOf(strMatch);
			if(index == -1)
			{
				strMatch = "version=";
				index = typeName.IndexOf(strMatch);
			}

			if(index != -1)
			{
				// endIndex is moved back to the last character of the value, so the length
				// endIndex - index + 1 leaves out the comma; with no later comma the value runs to
				// the end of the string.
				int endIndex = typeName.IndexOf(",", index);
				if(endIndex == -1)
					endIndex = typeName.Length - 1;
				else
					endIndex--;

				index += strMatch.Length;

				return typeName.Substring(index, endIndex - index + 1);
			}

			return string.Empty;
		}

		/// <summary>
		/// Convert all .resx files in the project to the specified version.
		/// </summary>
		/// <param name="projectFileName">Name of the project file.</param>
		/// <param name="products">List of products info.</param>
		/// <param name="simulate">When true, no file will be changed.</param>
		public void ConvertResXFileFromProject(string projectFileName, ProductInfo[] products, bool simulate)
		{
			// The flag and both tables are reset so that an earlier run's abort or versions cannot
			// carry into this one.
			m_processAborted = false;

			m_loadedAssemblies.Clear();

			m_newVersion.Clear();

			// initialize new versions hashtable
			foreach(ProductInfo versionInfo in products)
			{
				foreach(string fileName in versionInfo.Assemblies)
				{
					// Hashtable.Add throws on a duplicate short name; this happens before the try
					// block, so the exception reaches the caller instead of the error box.
					m_newVersion.Add(fileName, versionInfo.Version);
				}
			}

			XmlDocument xmlVisualStudioProject = new XmlDocument();

			bool resXFileFound = false;
			bool updateErrorFound = false;

			try
			{
				string projectFilePath = System.IO.Path.GetDirectoryName(projectFileName);

				xmlVisualStudioProject.Load(projectFileName);

				// Requiring exactly one child rejects any file with an XML declaration or a
				// comment beside the root element.
				if(xmlVisualStudioProject.ChildNodes.Count != 1)
					throw new Exception("Invalid project file format : '" + projectFileName + "'");

				XmlNode xmlVisualStudioProjectNode = xmlVisualStudioProject.ChildNodes[0];
	 
				if(!xmlVisualStudioProjectNode.Name.ToUpper().Equals("VISUALSTUDIOPROJECT"))
					throw new Exception("Invalid project file format : '" + projectFileName + "'");

				if(xmlVisualStudioProjectNode != null)
				{
					XmlNode xmlProjectFiles = null;
					
					// Expected shape: VisualStudioProject with exactly one child, whose Files
					// child holds Include, whose File children carry RelPath attributes.
					if(xmlVisualStudioProjectNode.ChildNodes.Count == 1)
					{
						XmlNode xmlCSharpProjectNode = GetXmlNode(xmlVisualStudioProjectNode.ChildNodes[0].ChildNodes, "FILES");
					
						if(xmlCSharpProjectNode != null)
						{
							xmlProjectFiles = GetXmlNode(xmlCSharpProjectNode.ChildNodes, "INCLUDE");
						}
					}

					if(xmlProjectFiles != null)
					{
						foreach(XmlNode xmlNode in xmlProjectFiles.ChildNodes)
						{
							if(xmlNode.Name.ToUpper() == "FILE")
							{
								if(xmlNode.Attributes == null)
									continue;

								XmlAttribute xmlAttribute = GetXmlAttribute(xmlNode.Attributes, "RELPATH");

								// Only entries whose RelPath ends in .resx, in any case, are
								// converted; the RelPath is joined to the project file's directory
								// with a backslash.
								if(xmlAttribute != null && xmlAttribute.Value.ToUpper().EndsWith(".RESX"))
								{
									resXFileFound = true;

									string status = xmlAttribute.Value + ", ";

									OnStatusChanged(new StatusChangedEventArgs(status, true));

									// A failure in one file is reported as two lines, e.g.
									// 'a.resx, Error' then the indented message, and the loop goes
									// on with the next entry.
									try
									{
										ConvertResX(projectFilePath + "\\" + xmlAttribute.Value, status, simulate);
									}
									catch(Exception ex)
									{
										updateErrorFound = true;

										OnStatusChanged(new StatusChangedEventArgs(status + "Error", false));
										OnStatusChanged(new StatusChangedEventArgs("    " + ex.Message, true));
									}
								}
							}
							// DoEvents lets the UI thread handle a pending Abort click while this
							// loop runs on it. Abort therefore takes effect only between entries,
							// and files already saved stay saved.
							Application.DoEvents();
							if(m_processAborted)
							{
								// This exception lands in the outer catch and is shown in the
								// error box, so no completion message follows.
								if(simulate)
									throw new Exception("Simulation aborted by user.");
								else
									throw new Exception("Update aborted by user.");
							}
						}
					}
				}

				if(!resXFileFound)
				{
					MessageBox.Show("No .resx files found in the project.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else
				{
					if(updateErrorFound)
					{
						if(simulate)
							MessageBox.Show("Simulation completed with some errors.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						else
							MessageBox.Show("Update completed with some errors.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
					else
					{
						if(simulate)
							MessageBox.Show("Simulation completed successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
						else
							MessageBox.Show("Update completed successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
			}
			catch(Exception ex)
			{
				// Any load failure, format failure or abort ends the run here and shows its
				// message text.
				MessageBox.Show(ex.Message, "Error reading project file", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Abort the update.
		/// </summary>
		public void Abort()
		{
			// Only sets the flag; the running loop notices it at its next DoEvents check.
			m_processAborted = true;
		}

		/// <summary>
		/// Convert the given .resx file to the specified framework version.
		/// </summary>
		/// <param name="resxFileName">Name of the .resx file.</param>
		/// <param name="status">Update status</param>
		/// <param name="simulate">When true, no file will be changed.</param>
		private void ConvertResX(string resxFileName, string status, bool simulate)
		{
			// Set by the first entry that matches the table. That first match adds 'Updating ... '
			// to the status once, and the flag later decides whether the document is saved.
			bool updateFound = false;

			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.Load(resxFileName);

			// Only a top-level root element is searched; without one the file is rejected and the
			// caller reports the error.
			XmlNode xmlRoot = GetXmlNode(xmlDocument.ChildNodes, "ROOT");
			if(xmlRoot == null)
				throw new Exception("Invalid .resx file format.");

			foreach(XmlNode xmlNode in xmlRoot.ChildNodes)
			{
				if(xmlNode.Name.ToUpper().Equals("DATA"))
				{
					// Three kinds of data entry are handled: one with a type attribute, one named
					// '>>…Type' whose value text is a type name, and a base64 binary value chosen
					// by its mimetype.
					XmlAttribute xmlTypeAttribute = GetXmlAttribute(xmlNode.Attributes, "TYPE");

					if(xmlTypeAttribute != null)
					{
						string typeName = xmlTypeAttribute.Value;

						// For 'System.Drawing.Bitmap, System.Drawing, Version=1.0.3300.0', the
						// text between the first two commas is ' System.Drawing', trimmed to the
						// key. With no second comma, IndexOf gives -1, the length is negative and
						// the entry is skipped.
						int commaIndex = typeName.IndexOf(",");
						if(commaIndex != -1)
						{
							commaIndex++;
							int length = typeName.IndexOf(",", commaIndex) - commaIndex;
							if(length > 0)
							{
								string shortName = typeName.Substring(commaIndex, length).Trim();

								string newVersion = m_newVersion[shortName] as string;

								if(newVersion != null)
								{
									if(!updateFound)
									{
										if(!simulate)
										{
											status += "Updating ... ";
											OnStatusChanged(new StatusChangedEventArgs(status, false));
										}
										updateFound = true;
									}

									ReplaceVersion(ref typeName, newVersion);

									xmlTypeAttribute.Value = typeName;
								}
							}
						}

					}
					else
					{
						XmlAttribute xmlNameAttribute = GetXmlAttribute(xmlNode.Attributes, "NAME");
						if(xmlNameAttribute != null)
						{
							string name = xmlNameAttribute.Value;

							// These entries hold a type name as the text of their value element
							// and are parsed with the same two-comma rule as type attributes.
							if(name != null && name.StartsWith(">>") && name.EndsWith(".Type"))
							{
								XmlNode xmlValue = GetXmlNode(xmlNode.ChildNodes, "VALUE");
								if(xmlValue != null)
									xmlValue = GetXmlNode(xmlValue.ChildNodes, "#TEXT");

								string typeName = xmlValue == null ? null : xmlValue.Value;

								if(typeName != null)
								{
									int commaIndex = typeName.IndexOf(",");
									if(commaIndex != -1)
									{
										commaIndex++;
										int length = typeName.IndexOf(",", commaIndex) - commaIndex;
										if(length > 0)
										{
											string shortName = typeName.Substring(commaIndex, length).Trim();

											string newVersion = m_newVersion[shortName] as string;

											if(newVersion != null)
											{
												if(!updateFound)
												{
													if(!simulate)
													{
														status += "Updating ... ";
														OnStatusChanged(new StatusChangedEventArgs(status, false));
													}
													updateFound = true;
												}

												ReplaceVersion(ref typeName, newVersion);

												xmlValue.Value = typeName;
											}
										}
									}
								}
							}
							else
							{
								XmlAttribute xmlMimeTypeAttribute = GetXmlAttribute(xmlNode.Attributes, "MIMETYPE");
								if(xmlMimeTypeAttribute != null)
								{
									string mimeType = xmlMimeTypeAttribute.Value;

									if(mimeType != null && mimeType == "application/x-microsoft.net.object.binary.base64")
									{
										XmlNode xmlValue = GetXmlNode(xmlNode.ChildNodes, "VALUE");
										if(xmlValue != null)
											xmlValue = GetXmlNode(xmlValue.ChildNodes, "#TEXT");

										if(xmlValue != null)
										{
											// Convert.FromBase64String ignores whitespace, so
											// values written with SplitLine's line breaks and
											// indentation can be read again.
											byte[] inStreambyteArray = Convert.FromBase64String(xmlValue.Value);

											using(MemoryStream inStream = new MemoryStream(inStreambyteArray, false))
											{
												bool isDeserialized = false;

												BinaryFormatter formatter = new BinaryFormatter ();

												object value = null;

												formatter.Binder = new DeserializationBinderToDesiredVersion ();

												// A payload that fails to deserialize, for example
												// because a type cannot be resolved, is left
												// unchanged and produces no status.
												try
												{
													value = formatter.Deserialize(inStream);
													isDeserialized = true;
												}
												catch
												{}

												if(isDeserialized)
												{
													// Only objects whose own type comes from a listed
													// assembly are re-serialized, judged by the short
													// name of the assembly that was actually loaded.
													string assemblyName = value.GetType().Assembly.GetName().Name;			

													if(m_newVersion[assemblyName] != null)
													{
														using(MemoryStream outStream = new MemoryStream())
														{
															if(!updateFound)
															{
																if(!simulate)
																{
																	status += "Updating ... ";
																	OnStatusChanged(new StatusChangedEventArgs(status, false));
																}
																updateFound = true;
															}

															// Serializing writes the identity of each loaded
															// type, so the new payload names the assembly
															// versions the binder resolved.
															formatter.Serialize(outStream, value);

															xmlValue.Value = SplitLine(Convert.ToBase64String(outStream.ToArray()));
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
				}
			}

			// A simulation reports 'To be updated' and never saves; a real run saves only when
			// something changed, so untouched files are not rewritten.
			if(updateFound)
			{
				if(simulate)
				{
					OnStatusChanged(new StatusChangedEventArgs(status + "To be updated", false));
				}
				else
				{
					OnStatusChanged(new StatusChangedEventArgs(status + "Done", false));
					xmlDocument.Save(resxFileName);
				}
			}
			else
			{
				OnStatusChanged(new StatusChangedEventArgs(status + "Nothing to update", false));
			}
		}

		private static string SplitLine(string inputString)
		{
			// Wraps base64 text for a value element: a newline and eight spaces go before every 80
			// kept characters, and a newline goes at the end, so 100 characters give lines of 80
			// and 20. Characters outside '!'..'~', such as spaces and line breaks, are dropped and
			// not counted.
			int count = 0;
			if(inputString.Length == 0)
				return string.Empty;

			StringBuilder stringBuilder = new StringBuilder(inputString.Length * 2);
			char currentChar;

			CharEnumerator enumerator = inputString.GetEnumerator();
			while(enumerator.MoveNext())
			{
				currentChar = enumerator.Current;

				if((count % 80) == 0)
				{
					stringBuilder.Append(Environment.NewLine);
					stringBuilder.Append(' ', 8);
				}

				if(currentChar >= '!' && currentChar <= '~')
				{
					stringBuilder.Append(currentChar);
					count++;
				}
			}

			stringBuilder.Append(Environment.NewLine);

			return stringBuilder.ToString();
		}

		private static void ReplaceVersion(ref string typeName, string newVersion)
		{
			// For example, 'System.Drawing, Version=1.0.3300.0, Culture=neutral' with '1.0.5000.0'
			// becomes 'System.Drawing, Version=1.0.5000.0, Culture=neutral'; a name with neither
			// key is left as it is.
			string strMatch = "Version=";

			int index = typeName.IndexOf(strMatch);
			if(index == -1)
			{
				strMatch = "version=";
				index = typeName.IndexOf(strMatch);
			}

			if(index != -1)
			{
				int endIndex = typeName.IndexOf(",", index);
				if(endIndex == -1)
					endIndex = typeName.Length - 1;
				else
					endIndex--;

				string suffix;

				// When the version runs to the end of the string there is no suffix; otherwise the
				// suffix starts at the comma after the old version.
				if(endIndex != typeName.Length - 1)
					suffix = typeName.Substring(endIndex + 1);
				else
					suffix = string.Empty;

				typeName = typeName.Substring(0, index) + strMatch + newVersion + suffix;
			}
		}

		#region Event handling code
		/// <summary>
		/// Occurs when ResX Converter's status changes.
		/// </summary>
		public event StatusChangedEventHandler StatusChanged;

		/// <summary>
		/// Raises the StatusChanged event if it has been assigned a handler.
		/// </summary>
		/// <param name="e">The event arguments..</param>
		protected virtual void OnStatusChanged(StatusChangedEventArgs e)
		{
			// Handlers run synchronously on the converting thread. A true NewStatus opens a new
			// line (a file name or an error message), and each false event carries that line's
			// whole text so far, e.g. 'a.resx, Updating ... Done'.
			if(StatusChanged != null) StatusChanged(this, e);
		}
		#endregion
	}
}
