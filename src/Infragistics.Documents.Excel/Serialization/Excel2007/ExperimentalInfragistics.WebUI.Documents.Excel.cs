namespace Infragistics.Documents.Excel.Serialization.Excel2007 {
	
	
	/// <summary>
	/// An enumerated value used to indicate the exception reason.
	/// </summary>
	public enum OpenPackagingNonConformanceExceptionReason {
		
		/// <summary>
		/// No reason specified.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		None = 0,
		
		/// <summary>
		/// Indicates that core properties part relationship has already been processed.
		/// </summary>
		/// <remarks>
		/// <p class="note"><span>Note:</span> This value will no longer be used as a reason for this exception, and 
		/// is marked as obsolete.</p>
		/// </remarks>
		[System.Obsolete("CorePropertiesRelationshipAlreadyProcessed will not be used as an exception reason.")]
		CorePropertiesRelationshipAlreadyProcessed = 1,
		
		/// <summary>
		/// Indicates that a part is using the markup-compatibility namespace. This also means that this part contains mc:Ignorable attribute. 
		/// </summary>
		UsesMarkupCompatibilityNamespace = 2,
		
		/// <summary>
		/// Indicates a part contains DublinCore Refinements.
		/// </summary>
		ContainsDublinCoreRefinements = 3,
		
		/// <summary>
		/// Indicates a part contains XmlLanguage attribute.
		/// </summary>
		ContainsXmlLanguageAttribute = 4,
		
		/// <summary>
		/// Indicates a part contains XsiType Attribute.
		/// </summary>
		XsiTypeAttributeInvalid = 5,
		
		/// <summary>
		/// Indicates an XML document type definition.
		/// </summary>
		XmlContainsDocumentTypeDefinition = 6,
		
		/// <summary>
		/// Indicates that a duplicate part name was found.
		/// </summary>
		DuplicatePartName = 7,
	}
	
	
	/// <summary>
	/// An enumerated value used to identify the reason for non-conformance.
	/// </summary>
	public enum OpenPackagingNonConformanceReason {
		
		/// <summary>
		/// Could not get the part from the reader.
		/// </summary>
		CouldNotGetPackagePart = -1,
		
		/// <summary>
		/// Conformant.
		/// </summary>
		Conformant = 0,
		
		/// <summary>
		/// Name is missing, but is a required value.
		/// </summary>
		NameMissing = 1,
		
		/// <summary>
		/// ContentType is missing, but is a required value.
		/// </summary>
		ContentTypeMissing = 2,
		
		/// <summary>
		/// One of the segments of the part name is empty.
		/// </summary>
        /// <remarks>
        /// <p class="body">Segment separators are forward slashes.</p> 
        /// <p class="body">For example, consider the part name <b>/xl/charts/graph.xml</b>. 
        /// This string has 3 segment separators, 4 segments total, and would return this exception reason when the 'charts' segment is empty.</p>
        /// </remarks>
		SegmentEmpty = 3,
		
		/// <summary>
		/// Name does not start with a forward slash.
		/// </summary>
		NameDoesNotStartWithForwardSlash = 4,
		
		/// <summary>
		/// Name ends with a forward slash.
		/// </summary>
		NameEndsWithForwardSlash = 5,
		
		/// <summary>
		/// The name contains non p-char characters.
		/// </summary>
        /// <remarks>
        /// <p class="body">p-char = unreserved / pct-encoded / sub-delims / ":" / "@"</p>
        /// <p class="body">See <a href="http://tools.ietf.org/html/rfc2396">RFC 2396 Appendix A</a> for complete syntax. 
        /// Only the values defined in Part 3 Section 9.3.2.1 are supported.</p>
        /// </remarks>
		SegmentHasNonPCharCharacters = 6,
        
		/// <summary>
		/// One of the segments in the name contains one or more percent encoded forward slashes.
		/// </summary>
		SegmentHasPercentEncodedSlashCharacters = 7,
        
		/// <summary>
		/// One of the segments in the name contains one or more percent encoded unreserved characters.
		/// </summary>
		SegmentHasPercentEncodedUnreservedCharacters = 8,
		
		/// <summary>
		/// One of the segments in the name ends with a period.
		/// </summary>
		SegmentEndsWithDotCharacter = 9,
		
		/// <summary>
		/// One of the segments is missing at least 1 non-dot character.
		/// </summary>
		SegmentMissingNonDotCharacter = 10,
		
		/// <summary>
		/// Name derives from an existing part name.
		/// </summary>
        /// <remarks>
        /// <p class="body">
        /// Example:
        /// </p>
        /// <p class="code">
        /// A part exists with the name “/ppt/slide/slide1.xml”. 
        /// A second part with the name “/ppt/slides/slide1.html” fails this requirement since it derives from the existing part name.
        /// </p>
        /// </remarks>
		NameDerivesFromExistingPartName = 11,
		
		/// <summary>
		/// Name already exists.
		/// </summary>
		DuplicateName = 12,

		/// <summary>
		/// ContentType has invalid syntax.
		/// </summary>
        /// <remarks>
        /// <p class="body">
        /// Content type syntax is defined in Part 2 section 8.7.3.2 of this specification.
        /// </p>
        /// </remarks>
		ContentTypeHasInvalidSyntax = 13,
		
		/// <summary>
		/// ContentType has invalid whitespace.
		/// </summary>
        /// <remarks>
        /// <p class="body">
        /// No whitespace is allowed before, after, or in between the media type and subtype.
        /// </p>
        /// </remarks>
		ContentTypeHasInvalidWhitespace = 14,
		
		/// <summary>
		/// ContentType has a comment.
		/// </summary>
		ContentTypeHasComments = 15,
		
		/// <summary>
		/// ContentType has one or more parameters.
		/// </summary>
        /// <remarks>
        /// <p class="body">
        /// MIME content types may have parameters which are expressed as name/value pairs.
        /// </p>
        /// <p class="note">
        /// <span>Note:</span> if one or more parameters is supplied, such as charset=UTF-8, the content type is not fully
        /// conformant per Part 1.
        /// </p>
        /// </remarks>
		ContentTypeHasParameters = 16,
		
		/// <summary>
		/// The <c>x:growthHint</c> value changed between the current and pervious instances.
		/// </summary>
        /// <remarks>
        /// <p class="body">
        /// The growth hint is used in MIME parts that are sharded. If the growth hint changes
        /// in the middle of parts that belong to a sequence, then the resulting sequence
        /// will be non-contiguous. In MIME sources as opposed to OPC, the growth hint should 
        /// not cause the data to be non-contiguous. Therefore it is not recommended to include
        /// the <c>x:growthHint</c> element in the exported customXMLProperties.
        /// </p>
        /// </remarks>
		GrowthHintChanged = 17,
		
		/// <summary>
		/// XML encoding certain parts does not support UTF-16 encoding.
		/// </summary>
        /// <remarks>
        /// <p class="body">
        /// Workbook must be encoded as UTF-8. UTF-16 encoding is not supported.
        /// </p>
        /// </remarks>
		XmlEncodingUnsupported = 18,
		
       /// <summary>
       /// XML violates the xml schema.
       /// </summary>
		XmlContentInvalidForSchema = 19,
		
		/// <summary>
		/// XML content is utilizing an undefined namespace.
		/// </summary>
        /// <remarks>
        /// <p class="body">
        /// Namespaces are defined in Part 2 sections 9.1.4 and 9.1.5 of this specification.
        /// </p>
        /// </remarks>
		XmlContentDrawsOnUndefinedNamespace = 20,
	    
       /// <summary>
       /// Relationship targets an Open Packaging Convention relationship.
       /// </summary>
        /// <remarks>
        /// <p class="body">
        /// Consumers of this package may reject/ignore this relationship or treat it as directly attached
        /// to the source part.
        /// </p>
        /// </remarks>
		RelationshipTargetsOtherRelationship = 21,
	    
	    /// <summary>
	    /// Relationship has an invalid <c>id</c> value.
	    /// </summary>
        /// <remarks>
        /// <p class="body">
        /// An ID must not begin and end with an XML whitespace and contain no space or a single space surrounded by 
        /// characters other than XML whitespace (Part 2 section 9.2.1).
        /// </p>
        /// <p class="body">
        /// ex. Correct id value: id=<c>"pkgR1"</c>
        /// ex. Incorrect id value: id<c>="r1qrp:/"</c>
        /// </p>
        /// <p class="body">See Part 2 of this specification for more information regarding this requirement.</p>
        /// </remarks>
		RelationshipIdInvalid = 22,
	    
	    /// <summary>
	    /// Relationship has an invalid <c>type</c> value. 
	    /// </summary>
        /// <remarks>
        /// <p class="body">
        /// Type strings are URIs.
        /// </p>
        /// </remarks>
		RelationshipTypeInvalid = 23,
		
		/// <summary>
		/// Relationship has an invalid <c>Target</c> value.
		/// </summary>
        /// <remarks>
        /// <p class="body">
        /// A <c>Target</c> of “../home.xml” is invalid because the request 
        /// “/home.xml” combined with the base URI “/ppt/slides” results in a relative 
        /// reference that goes above the root of the package.
        /// </p>
        /// </remarks>
		RelationshipTargetInvalid = 24,
		
		/// <summary>
		/// Relationship has a Target which is not a relative reference. External target mode can allow this exception.
		/// </summary>
        /// <remarks>
        /// <p class="body">
        /// Relationship references are always relative to the source part.
        /// </p> 
        /// <p class="body">
        /// Example: Target values of “../Images/image.jpg” and “/xl/chart/table.xml” are relative references.
        /// </p>
        /// </remarks>
		RelationshipTargetNotRelativeReference = 25,
		
		/// <summary>
		/// Relationship has an invalid Name value.
		/// </summary>
        /// <remarks>
        /// <p class="body">
        /// See the Part Names section in Part 2 of this specification for more information.
        /// </p>
        /// </remarks>
		RelationshipNameInvalid = 26,
	}
}
namespace Infragistics.Documents.Excel.Sorting {
	internal interface IColorSortCondition {
		
		/// <summary>
		/// Double dispatch: each colour condition calls the visitor method for its own type, so
		/// callers branch on the kind of condition without type checks or casts. The argument is
		/// optional and defaults to the default value of TArg, so visitors that need no extra input
		/// can be called with the visitor alone.
		/// </summary>
		TResult Accept<TArg, TResult>(IColorSortConditionVisitor<TArg, TResult> visitor, TArg argument = default(TArg));
	}
	
	
	/// <summary>
	/// Adding a new colour condition kind means adding a method here, which every visitor must then
	/// implement. TArg carries caller state into the visit and TResult is what the visit returns.
	/// </summary>
	internal interface IColorSortConditionVisitor<TArg, TResult> {
		
		/// <summary>
		/// Called for a condition that sorts by cell fill. The condition is passed together with
		/// the argument given to Accept.
		/// </summary>
		TResult VisitFillSortCondition(FillSortCondition value, TArg argument);
		
		/// <summary>
		/// Called for a condition that sorts by font colour. It receives the same argument that was
		/// passed to Accept.
		/// </summary>
		TResult VisitFontColorSortCondition(FontColorSortCondition value, TArg argument);
	}
	
	
	/// <summary>
	/// Implemented by the object that holds sort settings. Settings use this interface to reach the
	/// region, sheet and workbook they apply to, and to report changes.
	/// </summary>
	internal interface ISortSettingsOwner {
		
		/// <summary>
		/// Called after a sort setting changes so the owner can react to the new settings.
		/// </summary>
		void OnSortSettingsModified();
		
		/// <summary>
		/// Culture used when comparing values during a sort.
		/// </summary>
		System.Globalization.CultureInfo Culture {
			get;
		}
		
		/// <summary>
		/// Cells the sort settings apply to.
		/// </summary>
		WorksheetRegion SortRegion {
			get;
		}
		
		/// <summary>
		/// Workbook containing the sorted data.
		/// </summary>
		Workbook Workbook {
			get;
		}
		
		/// <summary>
		/// Worksheet containing the sorted data.
		/// </summary>
		Worksheet Worksheet {
			get;
		}
	}
	
	/// <summary>
	/// Represents an object which can be sorted.
	/// </summary>
	public interface ISortable {
		
		/// <summary>
		/// Position of this item within its collection.
		/// </summary>
		int Index {
			get;
		}
	}
	
	/// <summary>
	/// An enumerated value used to identify a direction for a sort-oriented action.
	/// </summary>
	public enum SortDirection {
		
		/// <summary>
		/// Ascending order.
		/// </summary>
		Ascending = 0,
		
		/// <summary>
		/// Descending order.
		/// </summary>
		Descending = 1,
	}
	
	
	/// <summary>
	/// How Chinese text is ordered during a sort. Internal, so it is not part of the public surface
	/// even though its members carry documentation.
	/// </summary>
	internal enum SortMethod {
		
		/// <summary>
		/// Sorting is done in the index order of the characters in EBCDIC and ASCII in the selected language. 
		/// </summary>
		Default = 0,
		
		/// <summary>
		/// Sorting is done according to the PinYin phonetic system, which is the official Chinese phonetic alphabet system.
		/// </summary>
		PinYin = 1,
		
		/// <summary>
		/// Sorting is done in the stroke order of the Chinese/Japanese/Korean (CJK) characters.
		/// </summary>
		Stroke = 2,
	}
}
