# Builds the program, the stand-in of the native order API and the tests; runs the tests or the program.
CONFIG := Debug
APP := src/bin/$(CONFIG)/net48
TESTS := tests/LanmeLin.Tests/bin/$(CONFIG)/net48
STUB := stubs/IBFS_API
XUNIT := $(HOME)/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
export IBFS_API_DATA ?= $(CURDIR)/$(STUB)
export FONTCONFIG_FILE := $(CURDIR)/fonts.conf

.PHONY: build test run
build:
	gcc -shared -fPIC -Wall -O2 -o $(STUB)/libIBFS_API.so $(STUB)/ibfs_api.c -lpthread
	dotnet build tests/LanmeLin.Tests/LanmeLin.Tests.csproj -c $(CONFIG) -nologo -v q
	cp $(STUB)/libIBFS_API.so $(APP)/
	cp $(STUB)/libIBFS_API.so $(TESTS)/

test: build
	cd $(TESTS) && HOME=$$(mktemp -d) xvfb-run -a -s "-screen 0 1600x900x24" mono $(XUNIT) LanmeLin.Tests.dll -parallel none -noshadow

run: build
	cd $(APP) && mono LanmeLin.exe
