<?xml version="1.0" encoding="utf-8"?>
<!-- The ranked search results as plain text: each fragment with its hit count, then its hits. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="text" />
  <xsl:template match="/">
    <xsl:for-each select="ArrayOfPairedSearchResults/PairedSearchResults">
      <xsl:value-of select="SearchText" />
      <xsl:text>: </xsl:text>
      <xsl:value-of select="count(Results/SearchResult)" />
      <xsl:text> hits&#13;&#10;</xsl:text>
      <xsl:for-each select="Results/SearchResult">
        <xsl:text>    </xsl:text>
        <xsl:value-of select="Title" />
        <xsl:text>&#13;&#10;    </xsl:text>
        <xsl:value-of select="Url" />
        <xsl:text>&#13;&#10;    </xsl:text>
        <xsl:value-of select="Date" />
        <xsl:text>&#13;&#10;    </xsl:text>
        <xsl:value-of select="Abstract" />
        <xsl:text>&#13;&#10;&#13;&#10;</xsl:text>
      </xsl:for-each>
    </xsl:for-each>
  </xsl:template>
</xsl:stylesheet>
