<?xml version="1.0" encoding="utf-8"?>
<!-- The ranked search results as plain text: each fragment with its hit count, then its hits. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="text" />
  <xsl:template match="/">
    <xsl:for-each select="*/*[local-name() = 'PairedSearchResults']">
      <xsl:value-of select="*[local-name() = 'SearchText']" />
      <xsl:text>: </xsl:text>
      <xsl:value-of select="count(*[local-name() = 'Results']/*)" />
      <xsl:text> hits&#13;&#10;</xsl:text>
      <xsl:for-each select="*[local-name() = 'Results']/*">
        <xsl:text>    </xsl:text>
        <xsl:value-of select="*[local-name() = 'Title']" />
        <xsl:text>&#13;&#10;    </xsl:text>
        <xsl:value-of select="*[local-name() = 'Url']" />
        <xsl:text>&#13;&#10;    </xsl:text>
        <xsl:value-of select="*[local-name() = 'Date']" />
        <xsl:text>&#13;&#10;    </xsl:text>
        <xsl:value-of select="*[local-name() = 'Abstract']" />
        <xsl:text>&#13;&#10;&#13;&#10;</xsl:text>
      </xsl:for-each>
    </xsl:for-each>
  </xsl:template>
</xsl:stylesheet>
